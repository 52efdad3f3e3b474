// Stand-in for the Unity engine: GameObject (name, tag, active flag, components).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Prefab;
		bool m_Active = true;

		// A new object is a root of the scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { m_GameObject = this };
			m_Components.Add(transform);
			EngineHost.s_Objects.Add(this);
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		// The object's own flag; activeInHierarchy also needs every parent active.
		public bool active { get { return m_Active; } set { SetActive(value); } }
		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Becoming active in the hierarchy wakes the components that have not had Awake yet.
		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			m_Active = value;
			if (!wasActive && activeInHierarchy) EngineHost.AwakeTree(this);
		}

		// Sets the flag without waking anything (Instantiate wakes the copy when it is complete).
		internal void SetActiveSilently(bool value) { m_Active = value; }

		// Finds a component of the type or of a subclass.
		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (c is T found && !c.m_Destroyed) return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is CircleCollider2D circle) circle.Fit(GetComponent<SpriteRenderer>());
			if (activeInHierarchy) EngineHost.SendAwake(c);
			return c;
		}

		// The first active scene object with that name.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		// In the scene: its root was not made as a prefab.
		internal bool inScene
		{
			get
			{
				Transform t = transform;
				while (t.parent != null) t = t.parent;
				return !t.gameObject.m_Prefab && !m_Destroyed;
			}
		}
	}
}
