// Stand-in for the vehicle-physics asset's sound and tire-effect components, which only render or play.
using UnityEngine;

namespace EVP
{
	public class VehicleAudio : MonoBehaviour { }
	public class TireMarksRenderer : MonoBehaviour { }
	public class TireParticleEmitter : MonoBehaviour { }
}
