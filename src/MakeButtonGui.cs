/*
 * In-game menu with three centred buttons: start a new game in a random level, return to the main
 * menu, or quit. Start disables GuiButtonPoziom on "menuPoziom" and MakeButtonGui on "menu", so
 * both panels stay hidden until something like GameMenu enables them.
 */
using UnityEngine;

public class MakeButtonGui : MonoBehaviour {

	public GUIStyle newGame;
	public GUIStyle highscore;
	public GUIStyle mainmenu;
	public GUIStyle exit;
	
	private Texture obraz;
	private  int przesuniecieX;
	private int przesuniecieY;
	private  float szer;
	private  float wysokosc;
	private float positionScreenW;
	private int roznica;
	
	private GameObject menu;
	private GameObject menuPoziom;
	private AudioSource a;
	
	public virtual void Start () 
	{
		a = audio;
		szer = Screen.width * 0.509f;
		wysokosc = 0.2f* Screen.height;
		
		positionScreenW = Screen.width;
		
		przesuniecieX = (int)(positionScreenW/2 * 0.509f);
		przesuniecieY = (int)(Screen.height*0.0625f);

		roznica = (int)(Screen.height*0.229f);
		
		menuPoziom = GameObject.Find("menuPoziom");
		(  (GuiButtonPoziom) menuPoziom.GetComponent(typeof(GuiButtonPoziom) )  ).enabled =false ;
		
		menu = GameObject.Find ("menu");
		(  (MakeButtonGui) menu.GetComponent(typeof(MakeButtonGui) )  ).enabled =false ;
		
		
	}
	
	public virtual void OnGUI () 
	{


		

		
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY, szer, wysokosc), obraz, newGame))
			{
				a.Play();
				// The integer overload of Random.Range excludes its upper bound, so this loads
				// scene 1 or 2.
				Application.LoadLevel(Random.Range(1, 3));
			}



		// Rows 0, 1 and 2 use the same pitch as the other menus; build index 0 is the main menu
		// scene.
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica, szer, wysokosc), obraz, mainmenu))
			{
				a.Play();
				Application.LoadLevel(0);


			}
		
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica*2, szer, wysokosc), obraz, exit))
			{
				a.Play();
				Application.Quit(); 
			}
	}

}
