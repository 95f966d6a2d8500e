using UnityEngine;

public class FreeNoRigidBodyRotation : MonoBehaviour {
	public float rotationAngle = 10;
	public Vector3 rotationDir = new Vector3(0,0,0);
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns by rotationAngle degrees every frame, so speed depends on frame rate; with the
		// default zero axis nothing turns.
		transform.Rotate(rotationDir, rotationAngle);
	}
}
