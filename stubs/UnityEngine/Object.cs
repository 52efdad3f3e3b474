// Stand-in for the Unity engine: Object, the base of every engine object and asset.
namespace UnityEngine
{
	public class Object
	{
		string m_Name;
		internal bool m_Destroyed;

		// A component has its GameObject's name, as in Unity.
		public string name
		{
			get { return this is Component c ? c.gameObject.name : m_Name; }
			set { if (this is Component c) c.gameObject.name = value; else m_Name = value; }
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

		// Destruction happens at the end of the frame (or the first frame end after the delay).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!ReferenceEquals(obj, null)) EngineHost.ScheduleDestroy(obj, t); }

		public static void DontDestroyOnLoad(Object target) { }

		// A destroyed object compares equal to null.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = ReferenceEquals(x, null) || x.m_Destroyed, yNull = ReferenceEquals(y, null) || y.m_Destroyed;
			return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && m_Destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
	}
}
