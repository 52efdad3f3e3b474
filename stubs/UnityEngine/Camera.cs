// Stand-in for the Unity engine: Camera (orthographic, 720 x 1280 screen, 100 pixels a world unit).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The scene camera tagged "MainCamera", else the first camera made.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in EngineHost.s_Objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c == null || !go.inScene) continue;
					if (go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - 360f) / 100f + c.x, (position.y - 640f) / 100f + c.y, position.z + c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) * 100f + 360f, (position.y - c.y) * 100f + 640f, position.z - c.z);
		}
	}
}
