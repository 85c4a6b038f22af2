// Stand-in for Unity's Android bridge (AndroidJavaClass / AndroidJavaObject over JNI). There is no Java here: the one
// Java class the scripts reach, com.unity3d.player.UnityPlayer, gives a stand-in of its currentActivity, whose
// closeApp quits the application and whose gotoAilpayActivity is the Alipay billing stand-in.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected string className;

		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new UnityPlayerActivity();
			return default(T);
		}

		public virtual void Call(string methodName, params object[] args)
		{
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			this.className = className;
		}
	}

	// The game's Android activity (UnityPlayer.currentActivity).
	public class UnityPlayerActivity : AndroidJavaObject
	{
		// Alipay answers unpaid; only a test sets this to make it answer paid.
		public static bool AlipayAnswersPaid { get; set; }

		public override void Call(string methodName, params object[] args)
		{
			if (methodName == "closeApp")
				Application.Quit();
			else if (methodName == "gotoAilpayActivity")
			{
				// args: "aa", good's name, "bb", price; the answer "<name>*1" (paid) or "<name>*0" comes back
				// as UnitySendMessage sends it, to the goods camera's PurchaseGoldResult
				GameObject goodsCamera = GameObject.FindWithTag("GoodsCamera");
				if (goodsCamera)
					goodsCamera.SendMessage("PurchaseGoldResult", args[1] + (AlipayAnswersPaid ? "*1" : "*0"), SendMessageOptions.RequireReceiver);
			}
		}
	}
}
