/*
 * Shifts the material texture sideways by elapsed game time times velocidadScroll, which gives an
 * endlessly scrolling background.
 */
using UnityEngine;

public class ScrollParallax : MonoBehaviour {

	public float velocidadScroll;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		renderer.material.mainTextureOffset = new Vector2(Time.time * velocidadScroll, 0.0f);
	}
}
