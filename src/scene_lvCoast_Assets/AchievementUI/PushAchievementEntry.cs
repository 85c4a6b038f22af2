/*
 * Inherits both board fields, so it can stand wherever an AchievementBoard is expected.
 */
using UnityEngine;

// 推荐的成就条目：与奖牌一样有图标与描述，另有成就编号与奖励的玉米数
public class PushAchievementEntry : AchievementBoard {
	public int achieveNum;
	public Numbers cornValue;
}
