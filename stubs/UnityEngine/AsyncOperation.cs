// Stand-in for UnityEngine.AsyncOperation (engine not available): a background job a coroutine can wait for;
// used by Application.LoadLevelAsync (done when EngineLoop has loaded the level).
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
