/*
 * Destroys its game object once timeToDestroy seconds have passed since Start.
 */
using UnityEngine;

public class AutoDestroyObject : MonoBehaviour {
	
	private float	startTime;
	public float	timeToDestroy	= 5f;
	
	private void Start(){
		this.startTime = Time.time;
	}
	
	private void Update(){
		if(Time.time>this.startTime+this.timeToDestroy){
			DestroyObject(this.gameObject);	
		}
	}
}
