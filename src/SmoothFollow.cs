using UnityEngine;

// Attach this to any object that must follow the target.

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	// Approximate time it will reach the target object. Decrease to increase speed..
	public float smoothTime = 0.5f;
	
	public Transform thisTransform;
	
	// Records the velocity used for smoothing.
	private Vector3 smoothVelocity;
	// The jump's velocity, kept apart from the smoothing.
	private Vector3 velocity;
	
	public float distance=0.1f;
	
	public float jumpSpeed = 8;
	public float inAirMultiplier = 0.25f; // Limits the player's ability to steer whilst in the air
	private CharacterController character;
	private Vector3 movement;
	
	public void Start()
	{
		character = GetComponent (typeof (CharacterController)) as CharacterController;
		
	}
	public void  MoveKulek (){
		// Only x follows the target; y is kept and z is pinned at -3.
		thisTransform.position = Vector3.SmoothDamp(thisTransform.position, new Vector3(target.position.x,thisTransform.position.y,-3), ref smoothVelocity, smoothTime);
		}
		
	public void Reset(){
		thisTransform.position = Vector3.SmoothDamp(thisTransform.position, new Vector3(-4,thisTransform.position.y,-3), ref smoothVelocity, smoothTime);
		
		}

	public void FixedUpdate()
	{
		
		movement = thisTransform.TransformDirection(new Vector3(thisTransform.position.x,0,0));
		movement.y=0;
		// The opponent only chases while the ball's x is at or below 0.021; otherwise it falls and
		// eases back to x = -4.
		if(target.position.x<=0.021f)
		{
			

		animation["idle"].speed=2;

		animation.Play("idle");
		MoveKulek();
		
		var xAbs= Mathf.Abs(target.position.x - thisTransform.position.x);
		var yAbs = Mathf.Abs(target.position.y - thisTransform.position.y);
		
		
		// The integer range excludes 70, so the reach is a fresh 0.40 to 0.69 every physics step;
		// vertical reach is ten times that.
		var  value = Random.Range (40, 70);
        float new_value = value/100f;
        
      	if(xAbs<new_value && yAbs<new_value*10)
	  	{
		animation.Stop("idle");
		
		if (character.isGrounded)
		{
			// A jump takes the controller's velocity plus jumpSpeed upward.
			velocity = character.velocity;
			
			
			
			velocity.y=jumpSpeed;
			
			
			
			
		}
		else
		{
	    		movement.x =  movement.x * inAirMultiplier;
			velocity.y = velocity.y + Physics.gravity.y * Time.deltaTime;
		}
	
		
		
	    
	    movement +=  velocity;
		movement += Physics.gravity * Time.deltaTime;
		movement *= Time.deltaTime;
		 
		character.Move(movement);
		
	
	
		// Clearing velocity on landing stops the jump carrying into the next step.
		if(character.isGrounded)
	    velocity = Vector3.zero;
		}
		else
		laduj();
		
		}
		else
		{
		laduj();
		animation["idle"].speed=0.5f;
		
		animation.Play("idle");
		Reset();
		}
		
	}
	public void  laduj (){
		movement.x =  movement.x * inAirMultiplier;
		velocity.y = velocity.y + Physics.gravity.y * Time.deltaTime;
	    
	    movement +=  velocity;
		movement += Physics.gravity * Time.deltaTime;
		movement *= Time.deltaTime;
		 
		character.Move(movement);
		if(character.isGrounded)
	    velocity = Vector3.zero;
		

		}
	public bool  check (){
		if(character.isGrounded)
		return true;
		else
		return false;
	}

}
