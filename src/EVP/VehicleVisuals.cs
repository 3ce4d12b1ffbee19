/*
 * Each frame, rotates a steering wheel transform about its local z axis to match the
 * VehicleController's current steer angle.
 */
using UnityEngine;

/* A very simple Vehicle Visuals - simply handles the Steering Wheel 
 * */

namespace EVP
{
	[RequireComponent(typeof(VehicleController))]
	public class VehicleVisuals : MonoBehaviour
	{
		[Header("Steering wheel")]
		public Transform steeringWheel;
		public float degreesOfRotation = 420f;
		
		
		//cached components
		
		private VehicleController m_vehicle;
		
		
		void OnEnable(){
			
			m_vehicle = GetComponent<VehicleController>();
		}
		
		
		void Update()
		{
			if (steeringWheel != null)
			{
				
				Vector3 wheelAngles = steeringWheel.localEulerAngles;
				// At full steer angle the wheel turns half of degreesOfRotation, so 420 gives -210
				// degrees.
				wheelAngles.z = -0.5f * degreesOfRotation * m_vehicle.steerAngle / m_vehicle.maxSteerAngle;
				steeringWheel.localEulerAngles = wheelAngles;
			}




		}
	}
}
