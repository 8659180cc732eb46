// Stand-in for UnityEngine.SendMessageOptions (engine not available): whether a message without receiver is an error.
namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
