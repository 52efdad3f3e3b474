// Stand-in for the Unity engine: Input, Touch, TouchPhase, KeyCode (fed by EngineHost.SetTouch / PressKey).
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		/// <summary>
		/// Gives at most one touch, unlike Unity, which reports every finger on the screen.
		/// </summary>
		public static Touch[] touches { get { return EngineHost.s_Touch.HasValue ? new[] { EngineHost.s_Touch.Value } : new Touch[0]; } }
		public static int touchCount { get { return EngineHost.s_Touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// The mouse is where the last touch was.
		public static Vector3 mousePosition { get { return EngineHost.s_MousePosition; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touchCount > 0 && EngineHost.s_Touch.Value.phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touchCount > 0 && EngineHost.s_Touch.Value.phase == TouchPhase.Ended; }

		public static bool GetKeyDown(KeyCode key) { return EngineHost.s_Key == key; }
	}
}
