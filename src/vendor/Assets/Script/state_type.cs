/// <summary>
/// Lists the named state values, from state_wait through state_Lock and state_Fire.
/// </summary>
public enum state_type
{
	state_wait,
	state_normalAct,
	state_hitedCar,
	state_destroyed,
	state_animPlaying,
	state_flowerPressed,
	
	
	state_MeetSun,
	state_InMidScene,
	state_ExitMidScene,
	state_Track,
	state_Lock,
	state_Fire,
}
