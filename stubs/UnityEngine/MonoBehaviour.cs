// Stand-in for the Unity engine: MonoBehaviour (the game's scripts; messages and Invoke timers).
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Calls the method by name after time seconds of game clock (0 = next frame); a repeat rate of 0 calls
		// it once, as Invoke does.
		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate > 0f ? repeatRate : -1f); }
		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
