// Stand-in for the Unity engine: MonoBehaviour (the game's scripts; messages and Invoke timers).
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Calls the method by name after time seconds of game clock (0 = next frame).
		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
