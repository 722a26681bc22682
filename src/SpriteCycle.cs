/*
 * Lays its sprite renderers end to end as a strip and scrolls it by a position value. Sprites
 * pushed past either end wrap to the other, so the strip loops. Each position set divides by the x
 * scale, rebuilds the layout from zero while summing widths, then shifts every sprite by the
 * position modulo that total and wraps it. Awake and OnValidate both reset position to 0.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class SpriteCycle : MonoBehaviour {
    public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();

    [Range(0f, 1f)]
    public float offset = 0f;

    /// <summary>
    /// Sum of assigned sprite widths, recomputed on every position set.
    /// </summary>
    private float totalWidth = 1f;

    private float mPosition = 0f;

    public float position {
        get { return mPosition; }
        set {
            // Dividing by the scale keeps the scroll in world units. A zero or negative scale
            // skips the division.
            float scale = transform.localScale.x;

            mPosition = value;

            if (scale > 0f) {
                mPosition /= scale;
            }

            Vector3 pos = Vector3.zero;
           
            // Null renderers and renderers without a sprite are skipped in both passes and take up
            // no width.
            totalWidth = 0f;

            for (int i = 0; i < spriteRenderers.Count; i++) {
                SpriteRenderer spriteRenderer = spriteRenderers[i];

                if (spriteRenderer) {
                    if (spriteRenderer.sprite) {
                        spriteRenderer.transform.localPosition = pos;

                        pos.x += spriteRenderer.sprite.bounds.size.x;

                        totalWidth += spriteRenderer.sprite.bounds.size.x;
                    }
                }
            }

            // Three sprites 4 wide give a total of 12 and positions 0, 4 and 8. A position of -7
            // gives rem -7, since C# % keeps the sign, so they move to -7, -3 and 1.
            float rem = mPosition % totalWidth;

            for (int i = 0; i < spriteRenderers.Count; i++) {
                SpriteRenderer spriteRenderer = spriteRenderers[i];

                if (spriteRenderer) {
                    if (spriteRenderer.sprite) {
                        Vector3 p = spriteRenderer.transform.localPosition + (Vector3.right * rem);

                        // Continuing, -7 ≤ -4 so it wraps to 5, leaving 5, -3 and 1. A position of
                        // 13 gives rem 1, so 1, 5 and 9, and none wraps.
                        if (p.x <= -spriteRenderer.sprite.bounds.size.x){
                            p.x += totalWidth;
                        }else if (p.x > totalWidth) {
                            p.x -= totalWidth;
                        }

                        // Shifts the whole strip left by a fraction of its width, e.g. 0.5 × 12 =
                        // 6.
                        p.x -= offset * totalWidth;

                        spriteRenderer.transform.localPosition = p;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lays out the strip once when the component loads.
    /// </summary>
    void Awake() {
        // Sets the proper initial positions.
        position = 0f;
    }

    /// <summary>
    /// Lays the strip out again when inspector values change.
    /// </summary>
    void OnValidate() {
        // If you edit a value, we want to make sure its reflected properly as well!
        position = 0f;
    }
}
