/*
 * Checks that the main camera eases toward the traveler and trades any bounds collider for the
 * playable area's, and that parallax layers, the sprite strip and the shadow follow that motion.
 * Most tests share CameraMoved, so their expected numbers all come from the camera reaching (0.2,
 * 0.1) after one frame.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    // The traveler set at (6, 3): the camera moves 2/60 of the way in one frame, to (0.2, 0.1).
    private static Scene CameraMoved(Scene scene)
    {
        scene.traveler.transform.position = new Vector3(6, 3, 0);
        scene.Frames(1);
        return scene;
    }

    [Fact]
    public void CameraFollowsTheTravelerAndTakesTheBoundariesBox()
    {
        Scene scene = new Scene();
        CameraController camera = scene.mainCamera.GetComponent<CameraController>();
        // A question's collider is assigned first, so the last assertion shows the controller
        // swapping in the playable area's collider rather than keeping the one it was given.
        camera.boundBox = scene.questions[0].GetComponent<BoxCollider2D>();
        CameraMoved(scene);

        // Only x and y follow the traveler; z stays at -10.
        Assert.Equal(new Vector3(0.2f, 0.1f, -10), scene.mainCamera.transform.position);
        Assert.Same(scene.playableArea.GetComponent<BoxCollider2D>(), camera.boundBox);
    }

    [Fact]
    public void CameraWhoseBoxIsGoneTakesTheBoundariesOne()
    {
        Scene scene = Steps.Started();
        CameraController camera = scene.mainCamera.GetComponent<CameraController>();
        camera.boundBox = null;
        scene.Frames(1);

        Assert.Same(scene.playableArea.GetComponent<BoxCollider2D>(), camera.boundBox);
    }

    [Fact]
    public void ParallaxMovesLayersByTheirDepth()
    {
        Scene scene = CameraMoved(new Scene());

        // Both layers move against the camera's 0.2 shift, the far one by a factor of 0.1 and the
        // near one by 0.05.
        Assert.Equal(-0.02f, scene.far.transform.position.x, 5);
        Assert.Equal(-0.01f, scene.near.transform.position.x, 5);
    }

    [Fact]
    public void SpriteStripFollowsTheMainCamera()
    {
        Scene scene = new Scene();
        SpriteCycleParallax parallax = scene.ground.GetComponent<SpriteCycleParallax>();
        parallax.factor = new Vector2(0.5f, 0.5f);
        CameraMoved(scene);

        Assert.Same(scene.mainCamera.transform, parallax.target);
        // With factor 0.5, the strip's sprite takes half the camera's x of 0.2, and the ground
        // takes half its y of 0.1.
        Assert.Equal(0.1f, scene.ground.GetComponent<SpriteCycle>().spriteRenderers[0].transform.localPosition.x, 5);
        Assert.Equal(0.05f, scene.ground.transform.localPosition.y, 5);
    }

    [Theory]
    [InlineData(-5f, 1f, -7f, -3f)]
    [InlineData(5f, -1f, 3f, -5f)]
    public void SpriteStripWrapsAndShiftsByOffset(float position, float first, float second, float third)
    {
        SpriteCycle cycle = Steps.Started().ground.GetComponent<SpriteCycle>();
        cycle.offset = 0.5f;
        // In both rows the three expected positions sit 4 units apart, so setting position alone
        // places every sprite of the strip.
        cycle.position = position;

        float[] expected = { first, second, third };
        for (int i = 0; i < 3; i++)
            Assert.Equal(expected[i], cycle.spriteRenderers[i].transform.localPosition.x, 4);
    }

    [Fact]
    public void ShadowFollowsTheTravelerWithItsOffset()
    {
        Scene scene = CameraMoved(new Scene());

        // With the traveler at (6, 3), the shadow lands one unit below it, at (6, 2).
        Assert.Equal(new Vector3(6, 2, 0), scene.shadow.transform.position);
    }
}
