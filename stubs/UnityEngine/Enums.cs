// Stand-in for the UnityEngine enums the scripts use (Unity 4 values): KeyCode, Space, RigidbodyConstraints,
// DeviceOrientation, ScreenOrientation, NetworkReachability, SystemLanguage, RuntimePlatform, TextureFormat,
// ThreadPriority.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27, A = 97, Keypad0 = 256,
		JoystickButton4 = 334, JoystickButton5 = 335, JoystickButton8 = 338
	}

	public enum Space { World = 0, Self = 1 }

	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezeRotation = 112, FreezeAll = 126
	}

	public enum DeviceOrientation { Unknown = 0, LandscapeLeft = 3, LandscapeRight = 4 }

	public enum ScreenOrientation { LandscapeLeft = 3, LandscapeRight = 4 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public enum SystemLanguage { Chinese = 6, English = 10 }

	public enum RuntimePlatform { Android = 11 }

	public enum TextureFormat { ARGB32 = 5 }

	public enum ThreadPriority { Normal = 2, High = 4 }
}
