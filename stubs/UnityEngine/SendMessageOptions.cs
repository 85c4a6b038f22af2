// Stand-in for UnityEngine.SendMessageOptions (Unity 4): whether a SendMessage without a receiver is an error.
namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
