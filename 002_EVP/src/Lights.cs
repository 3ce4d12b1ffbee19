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
	}

	public void Brake_lights_off () {
	}
		
	public void left_indicator_on() {
	}
	 public void left_indicator_off() {
	}

	public void right_indicator_on() {
	}
	public void right_indicator_off() {
	}

	public void head_lights_on() {
	}
	public void head_lights_off() {
	}
}
