// Stand-in for the Unity engine: renderers and render assets (nothing is drawn; the state is kept).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		// The local bounds of the art it shows (placeholder sprites are blank): from the scene table.
		internal Bounds? m_SpriteBounds;
	}

	public class LineRenderer : Renderer
	{
		List<Vector3> m_Positions = new List<Vector3>();

		public int positionCount
		{
			get { return m_Positions.Count; }
			set
			{
				while (m_Positions.Count > value) m_Positions.RemoveAt(m_Positions.Count - 1);
				while (m_Positions.Count < value) m_Positions.Add(new Vector3(0f, 0f, 0f));
			}
		}

		public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < m_Positions.Count) m_Positions[index] = position; }
		public Vector3 GetPosition(int index) { return index >= 0 && index < m_Positions.Count ? m_Positions[index] : new Vector3(0f, 0f, 0f); }

		// Only drawing would use the width.
		public void SetWidth(float start, float end) { }
	}
}
