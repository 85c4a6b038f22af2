// Not a Unity type: the driver through which a host (the example, the tests) plays the engine's part: it runs
// frames, presses and releases the pointer, sets keys and axes, says what each level holds and delivers triggers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		public static event Action<string> LevelLoaded;

		internal static void OnLevelLoaded(string name) { if (LevelLoaded != null) LevelLoaded(name); }

		// Destroys every object, clears invokes and coroutines, and puts time, input, levels, the application's state
		// and PlayerPrefs back to their start.
		public static void Reset()
		{
			Engine.Reset();
			Input.Reset();
			Levels.Clear();
			Application.loadedLevelName = "";
			Application.systemLanguage = SystemLanguage.English;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.isQuitRequested = false;
			Application.capturedScreenshot = null;
			PlayerPrefs.DeleteAll();
			UnityPlayerActivity.AlipayAnswersPaid = false;
			Social.Reset();
		}

		public static void Frame(float dt = 0.02f) { Engine.Frame(dt); }

		// Frames of dt until that many seconds of real (unscaled) time have passed.
		public static void Run(float seconds, float dt = 0.02f)
		{
			double end = Time.real + seconds - 1e-6;
			while (Time.real < end) Frame(dt);
		}

		public static void PointerDown(Vector3 screenPoint)
		{
			Input.mouse = screenPoint;
			Input.held = Input.pendingDown = true;
		}

		// A held pointer moved to another point (a drag): no new press.
		public static void PointerMove(Vector3 screenPoint) { Input.mouse = screenPoint; }

		public static void PointerUp()
		{
			Input.held = false;
			Input.pendingUp = true;
		}

		public static void Tap(Vector3 screenPoint)
		{
			PointerDown(screenPoint);
			Frame();
			PointerUp();
			Frame();
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down && Input.keys.Add(key)) Input.pendingKeys.Add(key);
			if (!down) Input.keys.Remove(key);
		}

		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

		// Sent to the scripts of an active object, enabled or not, as Unity does.
		public static void TriggerEnter(GameObject target, Collider other) { target.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver); }
		public static void TriggerStay(GameObject target, Collider other) { target.SendMessage("OnTriggerStay", other, SendMessageOptions.DontRequireReceiver); }
		public static void TriggerExit(GameObject target, Collider other) { target.SendMessage("OnTriggerExit", other, SendMessageOptions.DontRequireReceiver); }
	}
}
