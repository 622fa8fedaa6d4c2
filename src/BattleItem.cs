/*
 * Groups level limits, star counts and a grid of reward boxes.
 */
using UnityEngine;

public class BattleItem
{
    public int difficulty;
    public int levelLimit;
    public int levelLimit2;
    public int levelLimit3;

    public int[] starCount = new int[3];
    /// <summary>
    /// Array elements start null until each box is assigned.
    /// </summary>
    public BattleBoxItem[, ,] rewardBox = new BattleBoxItem[3, 2, 5];
}
