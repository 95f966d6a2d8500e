using UnityEngine;

public class SecondCharacterCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D objectCollision)
	{
		// Only contacts with objects on layer 8 play the heading clip.
		if(objectCollision.collider.gameObject.layer == 8) // Platform
		{
			SoundsLogic.PlayHeadingAudio();
		}
	}
}
