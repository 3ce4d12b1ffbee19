// Stand-in for the vehicle-physics asset's RigidbodyPause: holds the Rigidbody while paused.
using UnityEngine;

namespace EVP
{
	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause
		{
			get => GetComponent<Rigidbody>().isKinematic;
			set
			{
				GetComponent<Rigidbody>().isKinematic = value;
				GetComponent<Rigidbody>().velocity = Vector3.zero;
			}
		}
	}
}
