/*
 * Holds inspector-set city-light data: one material, two HDR colors and a spacing that defaults to
 * 30.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CityLights : MonoBehaviour {
	
	public Material omnidirectionalCityLightsMat;
	[ColorUsageAttribute(true, true, 0, 8, .125f, 3)]
	public Color amberColor;
	[ColorUsageAttribute(true, true, 0, 8, .125f, 3)]
	public Color whiteColor;

	public float spacing = 30f;
}
