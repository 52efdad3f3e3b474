// Stand-in for the Unity engine: Animator (no animation runs; the requested state and speed are kept).
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		internal string m_State;

		public float speed { get; set; } = 1f;

		public void Play(string stateName) { m_State = stateName; }

		// Back to the default state.
		public void Rebind() { m_State = null; }
	}
}
