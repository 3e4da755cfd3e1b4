/*
 * Drives a 3D menu by touch. Each frame with a touch, a ray is cast from the first touch point,
 * and the name of the hit collider picks which menu animations play. Choosing a difficulty sets
 * the smoothing of SmoothFollow on "Riceball 1", and wyswietl shows or hides the gameplay objects,
 * which Start hides.
 */
using UnityEngine;

public class Menu3D : MonoBehaviour {

	public RaycastHit hit;
	
	public virtual void Start () 
	{
		wyswietl(false);
	}
	public virtual void Update () 
	{
		// The touch phase is not checked, so a finger held on a collider repeats its actions on
		// every frame.
		if (Input.touchCount > 0)
		{
			  	Touch touch = Input.GetTouch (0);

				Ray raycast = Camera.main.ScreenPointToRay(touch.position);

			
				if (Physics.Raycast (raycast, out hit, Mathf.Infinity))
				{

			
				// The name checks are separate if statements. "novice" matches two of them, and
				// both run, this one first.
				if (hit.collider.name == "novice") 
				{

					GameObject.Find ("Menu").animation.Play ("wychodzace");
					wyswietl(true);
				}
				if (hit.collider.name == "difficulty") 
				{
			
					GameObject.Find ("Menu").animation.Play("wychodzace");
					GameObject.Find ("menu_w").animation.Play("wchodzaca");

				}
				

				
				if (hit.collider.name == "highscore")
					GameObject.Find ("Menu").animation.Play ();
				
				if (hit.collider.name == "exit") 
				{
					GameObject.Find ("Menu").animation.Play("wychodzace");
					Application.Quit();
				}
	
				if (hit.collider.name == "adept") 
				{
					// smoothTime per difficulty: novice 1.1 (plus distance 0.78), adept 0.7,
					// master 0.5 and godlike 0.3.
					SmoothFollow sf = GameObject.Find("Riceball 1").GetComponent( typeof(SmoothFollow)) as SmoothFollow;
					sf.smoothTime = 0.7f;

					GameObject.Find ("menu_w").animation.Play ("uciekajaca");
					GameObject.Find ("Menu").animation.Play ("wchodzacenovice");
					
				}			
				
				
				if (hit.collider.name == "novice") 
				{
					SmoothFollow sf = GameObject.Find("Riceball 1").GetComponent( typeof(SmoothFollow)) as SmoothFollow;
					sf.smoothTime = 1.1f;
					sf.distance = 0.78f;
					
					GameObject.Find ("menu_w").animation.Play ("uciekajaca");
					GameObject.Find ("Menu").animation.Play ("wchodzacenovice");
					

				}	
				
				if (hit.collider.name == "master") 
				{
					SmoothFollow sf = GameObject.Find("Riceball 1").GetComponent( typeof(SmoothFollow)) as SmoothFollow;
					sf.smoothTime = 0.5f;

					GameObject.Find ("menu_w").animation.Play ("uciekajaca");
					GameObject.Find ("Menu").animation.Play ("wchodzacenovice");
				}
				
				if (hit.collider.name == "godlike") 
				{
					SmoothFollow sf = GameObject.Find("Riceball 1").GetComponent( typeof(SmoothFollow)) as SmoothFollow;
					sf.smoothTime = 0.3f;
					GameObject.Find ("menu_w").animation.Play ("uciekajaca");
					GameObject.Find ("Menu").animation.Play ("wchodzacenovice");
				}

			}
		}
	}
	
		
		/// <summary>
		/// Toggles renderers and GUI textures found by name on every call. "Riceball 1/Bone001" is
		/// a hierarchy path, which tells it apart from the top-level "Bone001". GameObject.Find
		/// returns null for any name not present in the scene.
		/// </summary>
		public virtual void wyswietl(bool t)
	{
		GameObject.Find("Bone001").renderer.enabled = t;
		GameObject.Find("Riceball 1/Bone001").renderer.enabled = t;

		GameObject.Find("ball").renderer.enabled = t;
	
		GameObject.Find("cien_bala").renderer.enabled = t;
	
		GameObject.Find("cien_bulba").renderer.enabled = t;

		GameObject.Find("cien_bulba1").renderer.enabled = t;
		
		GameObject.Find("LeftJoystick").guiTexture.enabled = t;
		
		GameObject.Find("dwukropek").guiTexture.enabled = t;
		
		GameObject.Find("player1Wynik").guiTexture.enabled = t;
		
		GameObject.Find("player2Wynik").guiTexture.enabled = t;
		
		( (  NewMove) GameObject.Find("Riceball").GetComponent(typeof(  NewMove) )  ).enabled = t;


		

	}
	
}
