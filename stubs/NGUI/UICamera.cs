// Stand-in for the NGUI plug-in: UICamera (the object under the touch; the host sets it).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject { get; set; }
}
