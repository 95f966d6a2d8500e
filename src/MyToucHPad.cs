using UnityEngine;

/// <summary>
/// Turns touches into leftPadPosition (x of -1, 0 or 1) and rightPadPosition (y of 0 or 1), and
/// pinch-zooms the main camera.
/// </summary>
public class MyToucHPad : MonoBehaviour {
	
	public GUITexture leftGUITexture;
	public GUITexture rigthGUITexture;

	public Vector2 leftPadPosition;
	public Vector2 rightPadPosition;

	private Rect leftLeftTouchRect;
	private Rect leftRigthTouchRect;

	public float orthoZoomSpeed = 0.5f;

	public static bool isCameraSizeChanged = false;

	void Awake()
	{
		float padwidth = Screen.width / 7f;

		leftGUITexture.pixelInset = new Rect(0, 0, Screen.width / 4f, Screen.height / 6f);
		// The right pad is a seventh of the width wide and flush with the right edge; e.g. 700 px
		// gives x 600, width 100.
		rigthGUITexture.pixelInset = new Rect(Screen.width - padwidth, 0, padwidth, Screen.height / 5f);
	}

	// Use this for initialization
	void Start () 
	{
		isCameraSizeChanged = false;

		// Relies on Awake having set the insets. The left pad splits in halves: the left half
		// gives -1, the right half +1.
		leftLeftTouchRect = new Rect(leftGUITexture.pixelInset.x, leftGUITexture.pixelInset.y,
		                             leftGUITexture.pixelInset.width / 2, leftGUITexture.pixelInset.height);
		leftRigthTouchRect = new Rect(leftGUITexture.pixelInset.x + leftGUITexture.pixelInset.width / 2, leftGUITexture.pixelInset.y, 
		                              leftGUITexture.pixelInset.width / 2, leftGUITexture.pixelInset.height);
	}
	
	// Update is called once per frame
	void Update () {

		// Pinch runs only with exactly two touches, both off the pads, so steering with one finger
		// while tapping does not zoom.
		int touchCount = Input.touchCount;

		// Cleared every frame so lifting a finger stops input.
		leftPadPosition = new Vector2(0, 0);
		rightPadPosition = new Vector2(0, 0);

		// если два пальца не на стрелках
		if (touchCount == 2 &&
		    !leftGUITexture.HitTest(Input.touches[0].position)
		    && !rigthGUITexture.HitTest(Input.touches[0].position) &&
		    !leftGUITexture.HitTest(Input.touches[1].position)
			    && !rigthGUITexture.HitTest(Input.touches[1].position))
		{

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
			
			// Fingers moving together give a positive difference and widen the view. The result is
			// clamped to 15..64.
			Camera.main.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
			Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 15);
			Camera.main.orthographicSize = Mathf.Min(Camera.main.orthographicSize, 64);

			// Stays true until the next Start.
			isCameraSizeChanged = true;
		}

		// если было нажатие на экран
		for( int i = 0; i < touchCount; i++ )
		{
			// A later touch overwrites an earlier one, so with fingers on both halves the higher
			// index wins.
			if(leftLeftTouchRect.Contains(Input.GetTouch(i).position))
			{
				leftPadPosition = new Vector2(-1, 0);
			}
			else if(leftRigthTouchRect.Contains(Input.GetTouch(i).position))
			{
				leftPadPosition = new Vector2(1, 0);
			}

			Rect t = rigthGUITexture.pixelInset;

			if(t.Contains(Input.GetTouch(i).position))
			{
				rightPadPosition = new Vector2(0, 1);
			}

		}
	}
}
