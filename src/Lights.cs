/*
 * Turns each car light on or off by swapping its material's shader: the flare shader counts as on
 * and the mobile diffuse shader as off. The array slots are fixed (0 brake, 1 left indicator, 2
 * right indicator, 3 headlights), so lights needs at least four entries.
 */
using UnityEngine;
using EVP;

/// <summary>
/// Holds the car's light objects and the shaders found at start.
/// </summary>
public class Lights : MonoBehaviour {

	public GameObject[] lights ;

	/// <summary>
	/// Both shaders are looked up once in Start, and every on and off method reuses these cached
	/// values.
	/// </summary>
	Shader flare_shader;
	Shader diffuse_shader;
	// Use this for initialization
	void Start () {
		flare_shader = Shader.Find ("FX/Flare");
		diffuse_shader= Shader.Find ("Mobile/Diffuse");
	}

	public void Brake_lights_on() {
		lights[0].GetComponent<Renderer> ().material.shader = flare_shader;
	}

	public void Brake_lights_off () {
		lights[0].GetComponent<Renderer> ().material.shader = diffuse_shader;
	}
		
	public void left_indicator_on() {
		lights[1].GetComponent<Renderer> ().material.shader = flare_shader;
	}
	 public void left_indicator_off() {
		lights[1].GetComponent<Renderer> ().material.shader = diffuse_shader;
	}

	public void right_indicator_on() {
		lights[2].GetComponent<Renderer> ().material.shader = flare_shader;
	}
	public void right_indicator_off() {
		lights[2].GetComponent<Renderer> ().material.shader = diffuse_shader;
	}

	public void head_lights_on() {
		lights[3].GetComponent<Renderer> ().material.shader = flare_shader;
	}
	public void head_lights_off() {
		lights[3].GetComponent<Renderer> ().material.shader = diffuse_shader;
	}
}
