// Stand-in for the NGUI plug-in: UIButtonColor and UIButton.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;

	public virtual bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}
}

public class UIButton : UIButtonColor
{
	bool m_ColliderEnabled = true;

	// As in NGUI: a disabled button component is never enabled; the flag itself is the button collider's.
	public override bool isEnabled
	{
		get { return enabled && m_ColliderEnabled; }
		set { m_ColliderEnabled = value; }
	}
}
