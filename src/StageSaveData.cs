/*
 * Holds one stage's progress as public fields; new instances start with all flags false and score
 * zero.
 */
using UnityEngine;

public class StageSaveData
{
    public bool playable;
    public bool starComp;
    public bool star1;
    public bool star2;
    public bool star3;
    public int highScore;
}
