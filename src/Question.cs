/*
 * MonoBehaviour holding a question's id, text, position, answers and clips. AnswerTrigger hands it
 * to GameController when the traveler arrives at it.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Question : MonoBehaviour
{
    public int id;
    public string text;
    public Vector2 position;
    public Answer[] answers;
    public AudioClip ambientClip;
    public AudioClip voiceClip;

    public Question(string text) 
    {
        this.text = text;
    }

    public Question(string text, Answer[] answers)
    {
        this.text = text;
        this.answers = answers;
    }
}
