/*
 * Scales a legacy particle emitter's sizes and velocities by one factor, once in Start and again
 * on each setScale call. The default factor of 1 leaves them unchanged.
 */
using UnityEngine;

public class ParticleScaleScript : MonoBehaviour {

	public float particleScale = 1.0f;
	
	// Use this for initialization
	void Start () {
		particleEmitter.minSize *= particleScale;
		particleEmitter.maxSize *= particleScale;
		particleEmitter.worldVelocity *= particleScale;
		particleEmitter.localVelocity *= particleScale;
		particleEmitter.rndVelocity *= particleScale;
		particleEmitter.angularVelocity *= particleScale;
		particleEmitter.rndAngularVelocity *= particleScale;
	}
	
	/// <summary>
	/// Multiplies the current values, not the authored ones, so scaling compounds: particleScale 2
	/// at Start and then setScale(3) leaves sizes at 6 times their authored values.
	/// </summary>
	public void setScale(float scale)
	{
		particleScale = scale;
		particleEmitter.minSize *= particleScale;
		particleEmitter.maxSize *= particleScale;
		particleEmitter.worldVelocity *= particleScale;
		particleEmitter.localVelocity *= particleScale;
		particleEmitter.rndVelocity *= particleScale;
		particleEmitter.angularVelocity *= particleScale;
		particleEmitter.rndAngularVelocity *= particleScale;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
