/*
 * Holds camera view settings for a vehicle: distance, height, damping, minimums, look-at point and
 * driver view.
 */
using UnityEngine;

namespace EVP
{
	public class VehicleViewConfig : MonoBehaviour {
		public float viewDistance = 10f;
		public float viewHeight= 3.5f;
		public float viewDamping = 3f;
		public float viewMinDistance = 3.8f;
		public float viewMinHeight;
		public Transform lookAtPoint;
		public Transform driverView;


	}
}
