/*
 * Pairs a minigame highscore with a completed flag, both set by the constructor.
 */
using UnityEngine;

public class MinigameInfo
{
    public int highscore;
    public bool completed;
    public MinigameInfo(int highscore, bool completed)
    {
        this.highscore = highscore;
        this.completed = completed;
    }
}
