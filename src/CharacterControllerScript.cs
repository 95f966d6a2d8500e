using UnityEngine;


public enum CharacterStateLR {
	Left,
	Right
}

public class CharacterControllerScript : MonoBehaviour {
	private Animator anim;					// Reference to the player's animator component
	
	public Transform groundCheck1, groundCheck2;
	public LayerMask whatIsGround1, whatIsGround2;
	private bool isGrounded, isGrounded1, isGrounded2, isGrounded3, isGrounded4;	
	public float maxSpeed = 16f;


	// Keyboard input
	private float InputX=0, InputY=0;
	private Vector2 InputVectorX, InputVectorY;
	private Vector2 SumInput;
	private bool isFacingRight = true;
	private Vector2 NullVector2 = new Vector2 (0f, 0f);
	
	
	
	// Touch input
	private float InputXTouch=0, InputYTouch=0;
	public MyToucHPad touchPad;
	private bool isTouchDown, isTouchUp = true;
	
	public float groundRadius = 0.25f;
	public float jumpKoeff = 14.4f;
	
	
	private bool isGroundedAudioPlayed = true;
	
	private void Start () {
		// Setting up references.
		if(PlayerPrefs.HasKey("super_jump"))
		{
		if(PlayerPrefs.GetInt("super_jump")==1)
		{
	

		}
		}
		
		anim = GetComponent<Animator>();
	}
	
	
	void Update()
	{
		InputX = Input.GetAxis ("Horizontal");
		InputY = Input.GetAxis ("Vertical");
		
		
		
		InputXTouch = touchPad.leftPadPosition.x;
		InputYTouch = touchPad.rightPadPosition.y;

		
		
		// Fix for simultaneous pressed buttons of keyboard and touchpad
		if(InputXTouch != 0 || InputYTouch != 0){
			// When touchpad pressed - use it instead of keyboard
			InputX = InputXTouch;
			InputY = InputYTouch;
		}
		
		
		// Pause pressed
		if(InputX != 0 || InputY != 0){
			// Means button pressed
			if(GameLogic.isPause && !GameLogic.isPauseMenu){
				GameLogic.isPause = false;
			}
		}
		
		
		// Input is read before this return so a key or pad press can lift a plain pause; a pause
		// with the menu open stays until the menu clears it.
		if(GameLogic.isPause || GameLogic.isWin || GameLogic.isDie){
			// if Game is Game is on Pause or Game is WIN or Game is DIE
			return;
		}
		
		// Setting "grounded" for 4 box areas
		isGrounded1 = Physics2D.OverlapCircle(groundCheck1.position, groundRadius, whatIsGround1);
		isGrounded2 = Physics2D.OverlapCircle(groundCheck1.position, groundRadius, whatIsGround2);
		
		isGrounded3 = Physics2D.OverlapCircle(groundCheck2.position, groundRadius, whatIsGround1);
		isGrounded4 = Physics2D.OverlapCircle(groundCheck2.position, groundRadius, whatIsGround2);

		// Two check points against two ground layers; touching either layer at either point counts
		// as grounded.
		isGrounded = isGrounded1 || isGrounded2 || isGrounded3 || isGrounded4;
		// Landing sound plays once per touchdown: the flag is cleared only while airborne, so
		// standing still never repeats it.
		if(isGrounded && !isGroundedAudioPlayed){
			SoundsLogic.PlayFoxLandingAudio();
			isGroundedAudioPlayed = true;
		}
		
		if(!isGrounded){
			isGroundedAudioPlayed = false;
		}
		
		
		
		anim.SetBool("Ground", isGrounded);
		anim.SetFloat("vSpeed", rigidbody2D.velocity.y);
		
		
		if(InputX != 0 || InputY != 0){
			if(!GameLogic.isStarting){
				GameLogic.isStarting = true;
			}
		}
		
		// Analog axis values are snapped to -1, 0 or 1, so speed is always maxSpeed or zero, e.g.
		// 0.3 becomes 1 and runs at 16.
		if(InputX < 0){
			InputX = -1;	
		} else if(InputX > 0){
			InputX = 1;
		}
		
		// Any vertical input, up or down, becomes a jump of jumpKoeff.
		if(InputY != 0){
			InputY = 1;	
		}
		
		// Air control is halved: in the air the run speed is 8 instead of 16.
		if(!isGrounded){
			InputX = InputX * 0.5f;
		}
		
		InputVectorX = new Vector2((InputX * maxSpeed), 0);
		InputVectorY = new Vector2(0, (InputY * jumpKoeff));
		SumInput = InputVectorX + InputVectorY;
		
		anim.SetFloat("Speed", Mathf.Abs (InputX));
		
		
		if(InputX > 0 && !isFacingRight){
			Flip();
		} else if(InputX < 0 && isFacingRight){
			Flip ();
		}
	}
	
	
	
	void FixedUpdate()
	{
		// Physics stays untouched until the first input sets isStarting in Update.
		if(!GameLogic.isStarting){
			return;	
		}
		
		if(!GameLogic.isPause && rigidbody2D.IsSleeping()){
			// Wake up rigidbody if game is playing
			rigidbody2D.WakeUp();

		}
		
		// While paused the body is put to sleep so it stops moving; the wake-up above restores it
		// when play resumes.
		if(GameLogic.isPause && rigidbody2D.IsAwake()){
			rigidbody2D.Sleep();
		}
		
		if(GameLogic.isPause || GameLogic.isWin || GameLogic.isDie){
			// if Game is Game is on Pause or Game is WIN or Game is DIE
			return;
		}
		
		// Full velocity, jump included, is set only on the ground with input; otherwise only x
		// changes and gravity keeps y.
		if(isGrounded && (SumInput != NullVector2)){
			rigidbody2D.velocity = SumInput;
		} else {
			rigidbody2D.velocity = new Vector2(InputVectorX.x, rigidbody2D.velocity.y);
		}
		
	}
	
	// Left-Right Switch
	void Flip ()
	{
		isFacingRight = !isFacingRight;
		Vector3 theScale = transform.localScale;
		// Negating x scale mirrors the sprite and its children, groundCheck points included.
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	
	
}
