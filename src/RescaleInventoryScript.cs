/*
 * Holds mobile and PC reference resolutions and a match value for a canvas scaler, but Start does
 * nothing with them.
 */
using UnityEngine;
using UnityEngine.UI;

public class RescaleInventoryScript : MonoBehaviour 
{
	public Vector2 mobileResolution;
	public Vector2 pcResolution;

	public float matchPercent = 0.785f;

	private CanvasScaler canvasScaler;
	private RectTransform rectTransform;

	// Use this for initialization
	void Start () 
	{
	}
}
