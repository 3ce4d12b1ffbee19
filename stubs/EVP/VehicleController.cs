// Stand-in for the vehicle-physics asset's controller: moves the car's Rigidbody from its inputs.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float maxSteerAngle = 35f;
		public float steerInput, throttleInput, brakeInput, handbrakeInput;

		const float acceleration = 4f, braking = 10f, rolling_drag = 0.5f, top_speed = 15f, turn_rate = 0.2f;

		Rigidbody body => GetComponent<Rigidbody>();

		public float speed => Vector3.Dot(body.velocity, transform.forward);

		public float speedAngle
		{
			get
			{
				Vector3 v = body.velocity, f = transform.forward;
				if (v.magnitude < 0.01f) return 0;
				float a = (Mathf.Atan2(v.x, v.z) - Mathf.Atan2(f.x, f.z)) * Mathf.Rad2Deg;
				return a > 180 ? a - 360 : a < -180 ? a + 360 : a;
			}
		}

		public float steerAngle => steerInput * maxSteerAngle;

		void FixedUpdate()
		{
			if (body.isKinematic) return;
			float s = speed + throttleInput * acceleration * Time.deltaTime;
			float slowing = (Mathf.Clamp01(brakeInput + handbrakeInput) * braking + (throttleInput == 0 ? rolling_drag : 0)) * Time.deltaTime;
			s = Mathf.Clamp(Mathf.MoveTowards(s, 0, slowing), -top_speed, top_speed);
			transform.rotation = Quaternion.Euler(0, steerAngle * turn_rate * s * Time.deltaTime, 0) * transform.rotation;
			body.velocity = transform.forward * s;
		}

		public void ResetVehicle()
		{
			body.velocity = Vector3.zero;
			transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
		}
	}
}
