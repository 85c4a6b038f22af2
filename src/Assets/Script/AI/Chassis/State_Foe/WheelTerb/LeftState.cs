// WarningAndFire_Left 的步骤
public enum LeftState
{
	play_warnning,
	play_fire,
	is_belt,
}
