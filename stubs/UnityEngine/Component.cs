// Stand-in for the Unity engine: Component and Behaviour.
namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, which throws, a destroyed component still gives its gameObject and transform.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken, m_Started;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}
}
