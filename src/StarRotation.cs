using UnityEngine;

public class StarRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Scale x swings between -1 and 1 in 0.01 steps per frame, mirroring the star so it looks
		// like a spin. It starts shrinking, and a full cycle takes about 400 frames.
		if(isPlusRotation)
		{
			if(transform.localScale.x < 1f)
			{
				transform.localScale += deltaV;
			}
			else
			{
				isPlusRotation = false;
			}
		}
		else
		{
			if(transform.localScale.x > -1f)
			{
				transform.localScale -= deltaV;
			}
			else
			{
				isPlusRotation = true;
			}
		}
	}

	bool isPlusRotation;
	Vector3 deltaV = new Vector3(0.01f, 0, 0);
}
