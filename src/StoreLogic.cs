using UnityEngine;

public class StoreLogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// On Android, the back key arrives as Escape and closes the app.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
}
