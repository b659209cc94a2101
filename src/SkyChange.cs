/*
 * Sets the render skybox to sky when this object awakes.
 */
using UnityEngine;

public class SkyChange : MonoBehaviour {
	public Material sky;
	void Awake () {
		RenderSettings.skybox = sky;
	}
}
