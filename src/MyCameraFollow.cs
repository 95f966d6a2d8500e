using UnityEngine;

public class MyCameraFollow : MonoBehaviour {

	public Transform targetObject;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Keeps the camera's own z and aims 2 units above the target.
		Vector3 newCameraPos = new Vector3(targetObject.position.x, targetObject.position.y + 2, transform.position.z);
		// Moves a deltaTime fraction of the remaining gap each frame, so the camera eases and
		// lags.
		transform.position = Vector3.Lerp(transform.position, newCameraPos, Time.deltaTime);
	}
}
