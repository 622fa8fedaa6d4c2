/*
 * Groups an item icon with a name label and a count label, each created together with the holder.
 */
using UnityEngine;
using static CliProto;

public class RewardInfo
{
    public sdItemIcon rewardIcon = new sdItemIcon();
	
	public UILabel rewardName = new UILabel();
    public UILabel rewardCount = new UILabel();
}
