using UnityEngine;

public class CorrectTouchPadPixelInset : MonoBehaviour {
	public GUITexture leftGUITexture;
	public GUITexture rigthGUITexture;
	
	
	public float orthoZoomSpeed = 0.5f;        
	void Awake(){
		
		// Right pad width is a seventh of the screen; a negative x inset shifts it left of its
		// anchor by its width plus 10 pixels.
		float padwidth =Screen.width/7f;
		leftGUITexture.pixelInset =	new Rect(0*8,0,Screen.width/4f,Screen.height/6f);
		
		rigthGUITexture.pixelInset =	new Rect(-(padwidth+10),0,padwidth,Screen.height/5f);
		
		
		
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 
        // Pinch-zoom only when exactly two touches both fall outside the pads, so steering and
        // jumping never zoom.
        if(Input.touchCount == 2  && 
			!leftGUITexture.HitTest(Input.touches[0].position) &&
			!rigthGUITexture.HitTest(Input.touches[0].position) &&
           	!leftGUITexture.HitTest(Input.touches[1].position) &&
			!rigthGUITexture.HitTest(Input.touches[1].position)
		   ) {
			
    
        // Store both touches.
        Touch touchZero = Input.GetTouch(0);
        Touch touchOne = Input.GetTouch(1);
 
        // Find the position in the previous frame of each touch.
        Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
        Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
 
        // Find the magnitude of the vector (the distance) between the touches in each frame.
        float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
        float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
 
        // Find the difference in the distances between each frame.
        float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
 
            // Change the orthographic size based on the change in distance between the touches.
            Camera.main.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
 
            // Make sure the orthographic size never drops below zero.
            Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 0.1f);
    }
	}
}
