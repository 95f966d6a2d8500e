/*
 * Drives a falling ball by setting its Rigidbody2D velocity on every physics step, using circle
 * overlap tests of radius groundCheckRadius against four layers. It reads and writes static
 * GameLogic flags for pause, death, win and bonus outcomes. Ground and object contacts choose or
 * mirror a sideways direction; without ground contact the ball is set to fall straight down.
 */
using UnityEngine;

public class BallLogic : MonoBehaviour {
	public LayerMask	groundLayer;
	public LayerMask	objectLayer;
	public LayerMask	enemyDestroyLayer;
	public LayerMask	playerLayer;	
	
	public bool			isBonus;
	
	public float		ballSpeed	= 4f;          
	
	private Vector2		leftDirection	= new Vector2(-2, -5.8f);
	private Vector2		rigthDirection	= new Vector2(2, -5.8f);
	private Vector2		defaultDirection= new Vector2(0, -5.8f);
	
	private Vector2		curDirection	= new Vector2(0, -5.8f);
	private Vector2		flipDirection	= new Vector2(-1, 1);
	
	private int			direction;
	
	private bool		isGround;
	private bool		isObjectCollide;
	
	private Vector2		beforePauseDirection	= new Vector2(0,0);
	private Vector2		NullDirection			= new Vector2(0,0);
	
	public bool			isLogging			    = false;
	
	public float 		specVelocityAdd = 2f;
	public  float 		groundCheckRadius = 2.1f;
	// Use this for initialization
	void Start () {
		Random.seed =(int) Time.time;
		this.direction 	= Random.Range(0, 10);
		// The sideways directions take their horizontal speed from ballSpeed, while the downward
		// component stays at -5.8.
		this.leftDirection	= new Vector2(-this.ballSpeed, -5.8f);
		this.rigthDirection	= new Vector2(this.ballSpeed, -5.8f);
	}

	
	void FixedUpdate () {
		// While paused, the direction is stored and the ball is halted; the first unpaused step
		// restores it.
		if(GameLogic.isPause){
			beforePauseDirection = curDirection;
			rigidbody2D.velocity = NullDirection;
			return;	
		}
		if(beforePauseDirection != NullDirection){
			rigidbody2D.velocity = beforePauseDirection;
			beforePauseDirection = NullDirection;
		}
		
		if(GameLogic.isDie || GameLogic.isWin){
			rigidbody2D.velocity = NullDirection;
			return;
		}
	
		// Touching the destroy layer deactivates the ball. Ordinary balls go back into the
		// GameLogic queue for reuse, and bonus balls flag a lost bonus.
		if(Physics2D.OverlapCircle(transform.position, this.groundCheckRadius, this.enemyDestroyLayer)){
			try{
				gameObject.SetActive(false);
				if(!isBonus){GameLogic.freeEnemyBalls1.Enqueue(this.transform);}
				else GameLogic.bonusSmileyLost	= true;
				
			}catch{}
		}
		
		if(Physics2D.OverlapCircle(transform.position, this.groundCheckRadius, this.playerLayer)){
			if(isBonus){
				GameLogic.bonusSmileyCaught	= true;
				gameObject.SetActive(false);
				SoundsLogic.PlayCatchBonusAudio();				
			}
			else{
				GameLogic.isDie		= true;
				SoundsLogic.PlayLoseAudio();
			}
		}
		
		Collider2D col = Physics2D.OverlapCircle(transform.position, this.groundCheckRadius, groundLayer);
		if(col){
			// The side is picked only on the first step of a ground contact, so isGround stops it
			// from being rolled again until the ball leaves the ground.
			if(!isGround){
				if (col.gameObject.tag == "LeftGroundCollider") {
					curDirection = leftDirection;	
				}
				else if(col.gameObject.tag == "RightGroundCollider"){
					curDirection = rigthDirection;
				}
				else{	
					// Integer Random.Range excludes its upper bound, so this gives 1 or 2, which
					// makes left or right equally likely.
					direction 	= Random.Range(1, 3);
					if(direction==1){
						curDirection = leftDirection;
					}
					else{
						curDirection = rigthDirection;
					}	
				}
				isGround = true;
			}
		}else{
			curDirection = defaultDirection;
			if(isGround){
				isGround = false;
			}
		}
		
		if(Physics2D.OverlapCircle(transform.position, this.groundCheckRadius, this.objectLayer)){
			if(!isObjectCollide || rigidbody2D.velocity.sqrMagnitude < ballSpeed*0.8f){ //when colliding with player object we sometimes stack because the Equality has comparasions so we hence add minor checking offset
				// A ball that is falling straight down gets a random side. A sideways ball has its
				// x mirrored, so (4, -5.8) becomes (-4, -5.8).
				if(curDirection==defaultDirection){
					direction 	= 	Random.Range(1, 3);
					if(direction==1){
						curDirection	= 	leftDirection;
					}
					else{
						curDirection 	= 	rigthDirection;
					}	
				}else
					curDirection = new Vector2(curDirection.x*flipDirection.x, curDirection.y*flipDirection.y);
				isObjectCollide = true;
			}
		}else if(isObjectCollide){
			isObjectCollide = false;			
		}
		
		// With ballSpeed 4, a speed of at most 2 (squared 4) doubles the direction, so (-4, -5.8)
		// becomes (-8, -11.6).
		if(rigidbody2D.velocity.sqrMagnitude<=ballSpeed) {
			rigidbody2D.velocity = specVelocityAdd*curDirection;
		}
		else {
			rigidbody2D.velocity = curDirection;
		}
	}
}
