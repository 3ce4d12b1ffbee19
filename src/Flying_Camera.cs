using UnityEngine;

public class Flying_Camera : MonoBehaviour {

	public float speed = 3f;
	Transform mount;

	public void setMount(Transform new_mount){
		mount = new_mount;
	}

	void Update () {
		if (mount == null)
			return;
		transform.position = Vector3.Lerp (transform.position, mount.position, speed * Time.deltaTime);
		transform.rotation = Quaternion.Slerp (transform.rotation, mount.rotation, speed * Time.deltaTime);
	}
}
