// 成就编号（与 PublicClass / AchievementController 的编号相同）
public class Achievement {
	public const int AR_PIGATE = 20;	// pigOverstepCarTimes
}
