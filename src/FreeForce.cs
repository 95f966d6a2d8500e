using UnityEngine;

public class FreeForce : MonoBehaviour {
	public Vector2 forceVector;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		// Velocity is overwritten every physics step, so gravity and collisions never change this
		// motion.
		rigidbody2D.velocity = forceVector;
	}
}
