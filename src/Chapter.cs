/*
 * Serializable record tying a chapter id and position to its Question.
 */
using UnityEngine;

[System.Serializable]
public class Chapter
{
    public int id;
    public Vector2 position;

    public Question question;
}
