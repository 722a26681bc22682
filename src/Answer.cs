/*
 * Plain data holder for an answer's text, chapter id and travel speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Answer
{
    public string text;
    public int chapterId;
    public float travelSpeed;
}
