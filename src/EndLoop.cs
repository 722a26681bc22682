/*
 * Tracks key presses against a fixed four-key sequence. Completing it in order swaps the question
 * and answer texts for fixed messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndLoop : MonoBehaviour
{
    public GameObject questionText;
    public GameObject answerText;

    private KeyCode[] sequence = new KeyCode[] { KeyCode.M, KeyCode.E, KeyCode.A, KeyCode.N };
    private int sequenceIndex = 0;

    private void Update()
    {
        if (Input.GetKeyDown(sequence[sequenceIndex]))
        {
            if (++sequenceIndex == sequence.Length)
            {
                Debug.Log("ENTERED SEQUENCE");
                sequenceIndex = 0;
                answerText.GetComponent<Text>().text = "Thank you Nyon Switzerland GGJ2019";
                questionText.GetComponent<Text>().text = "...So you do remember...";
            }
        }
        else if (Input.anyKeyDown)
        {
            sequenceIndex = 0;
        }
    }
}
