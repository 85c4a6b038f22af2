// 角色动画状态（CharacterAnima.SetCharacterState：0 跑，1 飞）
public class skeleton_animation
{
	public enum SJKNIGHT
	{
		RUN,
		FLY,
	}
}
