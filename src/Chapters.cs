/*
 * Serializable wrapper holding an array of Chapter records.
 */
using UnityEngine;

[System.Serializable]
public class Chapters
{
    public Chapter[] chapters;
}
