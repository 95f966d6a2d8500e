using UnityEngine;

public class FireworkControl : MonoBehaviour {
	private float startTime;
	public float lifeTime = 1.5f;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Age is measured from Start, not from creation.
		if(Time.time - startTime > lifeTime){
			Destroy(gameObject);	
		}
	}
}
