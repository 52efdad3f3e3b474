// Stand-in for the Unity engine: Animator. Plays clips from the scene's clip table (the animation assets are
// scene data here): a clip has a length and animation events (time, method). Play restarts a clip; an animator
// whose object becomes active, or that is enabled again, or Rebind, starts over (activation and Rebind with its
// default clip). Events go at their time on the game clock (scaled by speed) to the MonoBehaviours on the
// animator's own object, while it is enabled and active.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		internal class Clip
		{
			public float length;
			public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
		}

		internal static Dictionary<string, Clip> s_Clips = new Dictionary<string, Clip>();

		internal string m_Default;
		internal string m_State;
		float m_Time;
		int m_Next, m_Run;
		bool m_WasActive, m_WasEnabled;

		public float speed { get; set; } = 1f;

		public void Play(string stateName) { m_State = stateName; Restart(); }

		// Back to the default state.
		public void Rebind() { m_State = m_Default; Restart(); }

		void Restart() { m_Time = 0f; m_Next = 0; m_Run++; }

		bool Live { get { return enabled && !m_Destroyed && gameObject.activeInHierarchy; } }

		// One frame of animation for every animator in the scene.
		internal static void Step(float dt)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
				foreach (Component c in go.m_Components.ToArray())
					if (c is Animator a) a.Advance(dt);
		}

		void Advance(float dt)
		{
			if (!gameObject.activeInHierarchy) { m_WasActive = false; return; }
			if (!m_WasActive) { m_WasActive = true; m_WasEnabled = enabled; Rebind(); }
			if (!enabled) { m_WasEnabled = false; return; }
			if (!m_WasEnabled) { m_WasEnabled = true; Restart(); }
			if (m_State == null || !s_Clips.TryGetValue(m_State, out Clip clip) || m_Time > clip.length) return;
			m_Time += dt * speed;
			int run = m_Run;
			while (m_Next < clip.events.Count && clip.events[m_Next].Key <= m_Time + 1e-4f && run == m_Run && Live)
				Fire(clip.events[m_Next++].Value);
		}

		void Fire(string method)
		{
			bool received = false;
			foreach (Component c in gameObject.m_Components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_Destroyed) received |= EngineHost.Send(mb, method);
			if (!received) Debug.Log("AnimationEvent '" + method + "' on animation '" + m_State + "' has no receiver!");
		}
	}
}
