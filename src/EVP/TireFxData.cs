/*
 * Per-wheel record of the last tire-marks renderer and index, particle emitter, timing values and
 * slip time.
 */
using UnityEngine;

namespace EVP
{
    [System.Serializable]//data for one wheel
    public class TireFxData { public TireMarksRenderer lastRenderer; public float marksDelta, lastParticleTime = -1; public int lastMarksIndex = -1; public TireParticleEmitter lastEmitter; public float slipTime;  }
}
