using UnityEngine;
using EVP;

/// <summary>
/// Holds the car's light objects and the shaders found at start.
/// </summary>
public class Lights : MonoBehaviour {

	public GameObject[] lights ;

	Shader ob;
	Shader ob1;
	// Use this for initialization
	void Start () {
		ob = Shader.Find ("FX/Flare");
		ob1= Shader.Find ("Mobile/Diffuse");
	}

	public void Brake_lights_on() {
		lights[0].GetComponent<Renderer> ().material.shader = ob;
	}

	public void Brake_lights_off () {
		lights[0].GetComponent<Renderer> ().material.shader = ob1;
	}
		
	public void left_indicator_on() {
		lights[1].GetComponent<Renderer> ().material.shader = ob;
	}
	 public void left_indicator_off() {
		lights[1].GetComponent<Renderer> ().material.shader = ob1;
	}

	public void right_indicator_on() {
		lights[2].GetComponent<Renderer> ().material.shader = ob;
	}
	public void right_indicator_off() {
		lights[2].GetComponent<Renderer> ().material.shader = ob1;
	}

	public void head_lights_on() {
		lights[3].GetComponent<Renderer> ().material.shader = ob;
	}
	public void head_lights_off() {
		lights[3].GetComponent<Renderer> ().material.shader = ob1;
	}
}
