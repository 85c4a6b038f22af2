/*
 * Holds only the two object references and has no behaviour of its own.
 */
using UnityEngine;

// 成就达成的奖牌：图标与描述（AchievementController 生成并贴图）
public class AchievementBoard : MonoBehaviour {
	public GameObject iconObj;
	public GameObject descriptionObj;
}
