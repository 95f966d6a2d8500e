/*
 * Sets the 2D rigidbody's angular velocity each physics step, keeping a constant spin.
 */
using UnityEngine;

public class FreeRotation : MonoBehaviour {
	public float angVelocity = -1f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		rigidbody2D.angularVelocity = angVelocity;
	}
}
