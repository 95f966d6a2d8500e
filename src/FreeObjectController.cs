using UnityEngine;

public class FreeObjectController : MonoBehaviour {
	// Layer mask by which we can easy see
	public LayerMask catchedLayer;
	
	private Transform catchedObjectTransform;
	
	private Vector3 deltaTransformPosition;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(GameLogic.isPause){
			return;
		}
		
		
		
		// Screen point is converted to world space, then z is zeroed so the dragged object stays
		// on the 2D plane.
		Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 worldPoint = new Vector3(mouse.x, mouse.y,0);
		if(catchedObjectTransform == null && Input.GetMouseButtonDown(0)){
			// if we a not catching anything and button is down
			
			Collider2D caughtObjectCollider2d = Physics2D.OverlapPoint(new Vector2(mouse.x,mouse.y), catchedLayer);
			if(caughtObjectCollider2d!=null){
				// if Colider is caught
				catchedObjectTransform = caughtObjectCollider2d.transform;
				// Grab offset keeps the object from snapping its pivot to the cursor.
				deltaTransformPosition = worldPoint - catchedObjectTransform.position;
			}
		}
		
		
		
		// Release is checked before moving, so the object never moves on the frame it is let go.
		if(Input.GetMouseButtonUp(0)){
			// Button released - let the caught object go
			catchedObjectTransform=null;
			deltaTransformPosition = Vector3.zero;
		}
		
		if(catchedObjectTransform != null && Input.GetMouseButton(0)){
			// Means ball is caught
			catchedObjectTransform.position = (worldPoint - deltaTransformPosition);
		}
	}
}
