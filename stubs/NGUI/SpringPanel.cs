// Stand-in for the NGUI plug-in: SpringPanel (scrolls a panel to a position; here it arrives at once).
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		go.transform.localPosition = pos;
		return sp;
	}
}
