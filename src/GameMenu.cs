/*
 * Draws a pause/resume button in the top-right corner and freezes or resumes play. Opening the
 * menu saves the ball's velocity and kinematic flag, freezes the ball and stops the Riceball
 * animations. It also turns off the joystick, shadow and movement components and enables
 * MakeButtonGui on "menu". Closing it disables that panel and runs a three-second countdown, after
 * which the saved ball state comes back and the components are switched on again. Field t is false
 * during the countdown, so clicks on the button are ignored until it ends.
 */
using UnityEngine;
using System.Collections;

	[System.Serializable]
public class GameMenu : MonoBehaviour {

	public Texture odlicz0;
	public Texture odlicz1;
	public Texture odlicz2;
	public GUIStyle pause;//przycisk
	public GUIStyle play;//przycisk
	public GUIStyle styl;//przycisk
	
	private bool menuVisible;
	private  bool t;
	
	private  bool sleepBall;
	
	private Vector3 vel;
	
	private  int przesuniecieX;
	private int  przesuniecieY;
	private  float szer;
	private  float wysokosc;

	private float positionScreenW;
	private int roznica;
	
	private Texture obraz;

	private GameObject odliczanie;
	private GameObject menu;
	private GameObject ball;
	private GameObject Riceball;
	private GameObject Riceball1;
	private GameObject LeftJoystick;
	
	private  GameObject cien_bala;
	private  GameObject cien_bulba;
	private  GameObject cien_bulba1;
	
	private AudioSource a;

	
	public GameMenu()
	{
		// t starts true so clicks are accepted from the first frame; odlicz clears it while
		// counting down.
		t = true;
	}
	
	public virtual void Start () 
	{
		

		
		a = audio;
		
		
		// Size and offsets scale with the screen. At 1280x720, szer is 134.4, wysokosc 135,
		// przesuniecieX 163 and przesuniecieY 14, so the button sits at x 1117, about 29 px from
		// the right edge.
		szer = Screen.width * 0.105f;
		wysokosc = 0.1875f* Screen.height;
		
		positionScreenW = Screen.width;
		
		przesuniecieX = (int)(0.128f* Screen.width);
		przesuniecieY = (int)(Screen.height*0.0208f);

		
		odliczanie = GameObject.Find("odliczanie");
		odliczanie.guiTexture.enabled = false;

		menu = GameObject.Find("menu");
		
		ball = GameObject.Find("ball");
		Riceball = GameObject.Find("Riceball");

		Riceball1 = GameObject.Find("Riceball 1");
		
		LeftJoystick = GameObject.Find("LeftJoystick");
		
		cien_bala = GameObject.Find("cien_bala");
		cien_bulba = GameObject.Find("cien_bulba");
		cien_bulba1 = GameObject.Find("cien_bulba1");
		
		styl = pause;
		
		

	}
	
	public virtual void OnGUI () 
	{

		
		// GUI.Button is called before t is tested, so the button is still drawn during the
		// countdown but its clicks change nothing.
		if (GUI.Button (new Rect(positionScreenW-przesuniecieX, przesuniecieY, szer, wysokosc), obraz, styl) && t==true)
		{
		        a.Play();
				menuVisible = !menuVisible;
			
			if (menuVisible)
			{

				styl = play;
				

				
				(  (MakeButtonGui) menu.GetComponent(typeof(MakeButtonGui) )  ).enabled =true ;
				
				// wyswietl(false) hides the joystick and shadows and sleeps both Riceball
				// rigidbodies, and wyswietlPozniej(false) disables the ball, Riceball and
				// Riceball1 scripts. sleepingBall then records the ball's velocity and kinematic
				// flag before freezing it.
				wyswietl(false);
				wyswietlPozniej(false);
				sleepingBall();
				
				

				 

			}
			else
			{
				styl = pause;
			

				
				(  (MakeButtonGui) menu.GetComponent(typeof(MakeButtonGui) )  ).enabled =false ;

				 
				// Nothing resumes here; the components stay off until the countdown coroutine
				// finishes.
				StartCoroutine(czas());

				
				
				
			}
		}
		}


	
	public virtual IEnumerator odlicz()
	{
		// The joystick texture and shadows return at once, but the ball and movement scripts wait
		// for wyswietlPozniej after three 1-second frames showing odlicz2, odlicz1 and odlicz0.
		wyswietl(true);

		
		t = false;
		odliczanie.guiTexture.enabled = true;
		odliczanie.guiTexture.texture = odlicz2;
		yield return new WaitForSeconds (1);
		odliczanie.guiTexture.texture = odlicz1;
		yield return new WaitForSeconds (1);
		odliczanie.guiTexture.texture = odlicz0;
		yield return new WaitForSeconds (1);
		odliczanie.guiTexture.enabled = false;
		t = true;
		
		wyswietlPozniej(true);
		
		// The ball is made non-kinematic before the saved velocity is written, then sleepBall puts
		// back the kinematic flag it had when the menu opened.
		ball.rigidbody.isKinematic = false;
		ball.rigidbody.velocity = vel;
		
		if (sleepBall == true)
			ball.rigidbody.isKinematic = true;
		else
			ball.rigidbody.isKinematic = false;
		
		 Riceball.animation.Play();
		 Riceball1.animation.Play();
		
		


	}
	
	public virtual IEnumerator czas()
	{

		yield return StartCoroutine(odlicz());
	}
	
	public virtual void sleepingBall()
	{
		
		 // Read back in odlicz; a second pause before resuming overwrites these values.
		 sleepBall = ball.rigidbody.isKinematic;
		vel = ball.rigidbody.velocity;
		
		ball.rigidbody.isKinematic = true; 
		
		 Riceball.animation.Stop();
		 Riceball1.animation.Stop();
		 

	}
	
	public virtual void wyswietl(bool t)
	{
		 LeftJoystick.guiTexture.enabled = t;

		( (  Cien) cien_bala.GetComponent(typeof(  Cien) )  ).enabled = t;
		( (  CienBulba) cien_bulba.GetComponent(typeof(  CienBulba) )  ).enabled = t;
		( (  CienBulba) cien_bulba1.GetComponent(typeof(  CienBulba) )  ).enabled = t;
		Riceball1.rigidbody.Sleep();
		Riceball.rigidbody.Sleep();
	}
	
	public virtual void wyswietlPozniej(bool t)
	{

		( (  BounceBall) ball.GetComponent(typeof(  BounceBall) )  ).enabled = t;

		LeftJoystick.guiTexture.enabled = t;

		( (  NewMove) Riceball.GetComponent(typeof(  NewMove) )  ).enabled = t;
		( (  SmoothFollow) Riceball1.GetComponent(typeof(  SmoothFollow) )  ).enabled = t;
		
		
		
	}
}
