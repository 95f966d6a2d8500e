/*
 * Makes a trap fall when the player touches it: a collision with a Player-tagged object sets its
 * Rigidbody2D gravity scale to 1.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]

public class Trap : MonoBehaviour {

	private Vector2 gravityVector = new Vector2(0, -9.8f);
	private Vector2 nullVector = new Vector2(0, 0);

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "Player")
		{
			rigidbody2D.gravityScale = 1;
		}
	}
}
