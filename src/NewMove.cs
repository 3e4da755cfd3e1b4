using UnityEngine;
/// <summary>
/// Player moved by a CharacterController: the move joystick gives sideways motion, any tap on the
/// rotate joystick jumps.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class NewMove : MonoBehaviour {
    public Joystick moveJoystick;
	//move joystick
    public Joystick rotateJoystick;
	//rotation joystick
    public float sidestepSpeed = 1.0f;
	//speed joystick
    public float jumpSpeed = 8;
	//jump speed
    public float inAirMultiplier = 0.25f;
	//in air speed
    public Vector2 rotationSpeed = new Vector2(50, 25);
	//rotationspeed vector
    public Transform thisTransform;
	//this transorm of the object
    Vector3 velocity;
	//vector of the velcoity
    private Texture obraz;
	//picture
    public GUIStyle style;
	//new style
    
	
	private float pos;
	//position of the joystick
	private GameObject RightJoystick;
   
    private Vector3 movement;
	//movement vector
    private Vector2 absJoyPos;
	//absoulte joystick position
	
	public Animation anima;
	//animations
	public CharacterController character;
	//character controller
				
    public virtual  void Start()
    {

		RightJoystick = GameObject.Find("RightJoystick");
		pos = RightJoystick.guiTexture.pixelInset.x;
     
    }
	
	public virtual void OnGUI ()
	{
		// The inset may be 0 when Start runs, so it is read again until it is set.
		if (pos == 0)
			pos = RightJoystick.guiTexture.pixelInset.x;
		
		// Fixed 230 px button drawn over the right joystick; its press is not used.
		if (GUI.Button(new Rect(pos,Screen.height -210, 230,230), obraz, style)) 
		{
        }
	}
	
	
	public virtual void OnEndGame()
    {
        moveJoystick.Disable();
        rotateJoystick.Disable();
        this.enabled = false;
    }
    public virtual void FixedUpdate()
    {
		
		// Only the joystick's x is used; normalizing makes any non-zero deflection full speed.
		movement =  thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0, 0));
        //movement vector is given by the movejoystick.x position


        movement.y = 0;
        movement.Normalize();

        
		
		
		//animation of the player
        absJoyPos = new Vector2(Mathf.Abs(moveJoystick.position.x), 0);
        if (absJoyPos.x != 0)
        {
            // Negative sign reverses the stick direction relative to the transform.
            movement *= -sidestepSpeed;
            anima["idle"].speed = 2;
            anima.Play("idle");

        }
        else
        {
            if (rotateJoystick.tapCount > 0)
            {
                animation.Stop("idle");
            }
            else
            {
                anima["idle"].speed = 0.5f;
                anima.Play("idle");

            }

        }
		
		
        // check if the characterController is grounded
        if (character.isGrounded)
        {
            // A jump keeps the current ground velocity and replaces only its vertical part.
            if (rotateJoystick.tapCount > 0)
            {
                //transorm vector using velocity
                velocity = character.velocity;
                velocity.y = jumpSpeed;
            }
        }
        else
        {
            //gravity is applied here
            velocity.y = velocity.y + Physics.gravity.y * Time.deltaTime;
            // In the air, sideways control is cut to a quarter by default.
            movement.x *= inAirMultiplier;
        }
        movement += velocity;
        // One step of gravity is added on top of velocity.y, so the player is also pressed down
        // while grounded, which keeps isGrounded true.
        movement += Physics.gravity * Time.deltaTime;
        movement *= Time.deltaTime;
        //characterController is moved here
        character.Move(movement);
        //Check if the character is on the ground, reset the velocity
        if (character.isGrounded)
            velocity = Vector3.zero;
    }
	
	public virtual     bool check()
    {
        if (character.isGrounded)
            return true;
        else
            return false;
    }
}
