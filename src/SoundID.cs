// 声音编号的其他名字：取 sound_type 里意思相同的那个

public class Sound {
	/// <summary>
	/// BTN holds the same value as AudioID.MenuDeceasedSkin, so both play the same clip.
	/// </summary>
	public const int BTN = (int)sound_type.ui_menu_button_01;
	public const int ABUY = (int)sound_type.ui_purchasing_success;
}

/// <summary>
/// Cast to int and passed to Audio, each name plays its sound_type entry's clip, and the Resources
/// fallback is named after that entry.
/// </summary>
public enum AudioID {
	MenuDeceasedSkin = (int)sound_type.ui_menu_button_01,	// 同取消键
	MenuScreen = (int)sound_type.ui_menu_button_02,			// 同切换页面的键
	BossEveryThreeLevel = (int)sound_type.skip_scene,		// 换地形
}

/// <summary>
/// Each name here maps to a different sound_type entry.
/// </summary>
public enum SoundType {
	Anim_MouseHurt = (int)sound_type.apple_into,
	Anim_Quite = (int)sound_type.duck_into,
	Anim_MouseHurtIceCar = (int)sound_type.rat_into,
	Cactus_Rooted = (int)sound_type.cactus_happyness,
	Flower_Dead = (int)sound_type.cactus_hit,
	Carrot_Rage = (int)sound_type.hog_radish_fly,
	Boss_Sun_Warning = (int)sound_type.sun_warning,
	Boss_Night_Warning = (int)sound_type.frost_warning,
	Boss_Pig_Warning = (int)sound_type.hog_warning,
	Boss_Cloud_Warning = (int)sound_type.rain_warning,
}

public class MySingleValue {
	public const int runWind01 = (int)sound_type.vehicle_dash02;	// 飞行时循环
}
