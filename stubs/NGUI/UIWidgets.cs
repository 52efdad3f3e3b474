// Stand-in for the NGUI plug-in: UIRect, UIWidget, UILabel, UITexture, UIPanel (nothing is drawn;
// the state is kept and the host prints it).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIWidget : UIRect
{
	public Color color { get; set; } = Color.white;

	// Only widgets that draw a texture have one to set.
	public virtual Texture mainTexture
	{
		get { return null; }
		set { throw new System.NotImplementedException(GetType() + " has no mainTexture setter"); }
	}
}

public class UILabel : UIWidget
{
	string m_Text = "";

	// Never null: setting null or empty gives "".
	public string text
	{
		get { return m_Text; }
		set { m_Text = value ?? ""; }
	}
}

public class UITexture : UIWidget
{
	Texture m_Texture;

	public override Texture mainTexture
	{
		get { return m_Texture; }
		set { m_Texture = value; }
	}
}

public class UIPanel : UIRect
{
}
