// Stand-in for the NGUI plug-in: UIGrid (its cell size; items are placed by the game's code).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;
}
