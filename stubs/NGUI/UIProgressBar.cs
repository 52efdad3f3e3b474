// Stand-in for the NGUI plug-in: UIProgressBar and UISlider.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float m_Value = 1f;

	// Clamped to 0..1.
	public float value
	{
		get { return m_Value; }
		set { m_Value = value < 0f ? 0f : value > 1f ? 1f : value; }
	}

	// The bar's widgets' alpha.
	public float alpha { get; set; } = 1f;
}

public class UISlider : UIProgressBar
{
}
