/*
 * Swings a door open once every key is collected.
 */
using UnityEngine;

public class OPenDoor : MonoBehaviour {

	public Transform door;
	private float openDoorY;
	private float curDoorY;

	// Use this for initialization
	void Start () 
	{
		openDoorY = -90;

		curDoorY = door.transform.rotation.eulerAngles.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameLogic.AllKeys == GameLogic.numberOfKeys)
		{
			// Each frame moves a deltaTime fraction of the remaining angle toward -90; for
			// example, from 0 with deltaTime 0.02 the step lands on -1.8.
			curDoorY = Mathf.Lerp(curDoorY, openDoorY, Time.deltaTime);

			door.transform.rotation = Quaternion.Euler(door.transform.rotation.eulerAngles.x, curDoorY, 
			                                           door.transform.rotation.eulerAngles.z);
		}
	}
}
