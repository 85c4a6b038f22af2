// Stand-in for UnityEngine.Input (Unity 4): the pointer (mouse button 0), keys and axes a host sets through Host;
// a press or release shows as ButtonDown/ButtonUp in the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, down, up, pendingDown, pendingUp;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), pendingKeys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		// Settable, so that a host can turn the device.
		public static DeviceOrientation deviceOrientation { get; set; }

		internal static void BeginFrame()
		{
			down = pendingDown; up = pendingUp;
			pendingDown = pendingUp = false;
			keysDown = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();
		}

		internal static void Reset()
		{
			mouse = Vector3.zero;
			held = down = up = pendingDown = pendingUp = false;
			keys.Clear(); keysDown.Clear(); pendingKeys.Clear(); axes.Clear();
			deviceOrientation = DeviceOrientation.Unknown;
		}
	}
}
