// Stand-in for the Unity engine: Transform (hierarchy, local and world placement).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Quaternion m_LocalRotation = Quaternion.identity;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		// Setting the parent keeps the world placement, as Unity does; the child goes last.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (value == m_Parent) return;
				Vector3 worldPosition = position, worldScale = lossyScale;
				Quaternion worldRotation = rotation;
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null) value.m_Children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = value == null ? new Vector3(1f, 1f, 1f) : value.lossyScale;
				localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			}
		}

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : Quaternion.Multiply(m_Parent.rotation, m_LocalRotation); }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(m_Parent.rotation), value); }
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				if (m_Parent == null) return s;
				Vector3 p = m_Parent.lossyScale;
				return new Vector3(s.x * p.x, s.y * p.y, s.z * p.z);
			}
		}

		public int childCount { get { return m_Children.Count; } }
		public int GetChildCount() { return m_Children.Count; }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException in this stub, where
		/// Unity throws a UnityException.
		/// </summary>
		public Transform GetChild(int index) { return m_Children[index]; }

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = Quaternion.Multiply(q, rotation);
		}

		// A point in this transform's space to world space, and back.
		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = localScale;
			Vector3 v = localPosition + m_LocalRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
			return m_Parent == null ? v : m_Parent.TransformPoint(v);
		}

		internal Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 v = m_Parent == null ? world : m_Parent.InverseTransformPoint(world);
			v = Quaternion.Inverse(m_LocalRotation) * (v - localPosition);
			Vector3 s = localScale;
			return new Vector3(Divide(v.x, s.x), Divide(v.y, s.y), Divide(v.z, s.z));
		}

		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }
	}
}
