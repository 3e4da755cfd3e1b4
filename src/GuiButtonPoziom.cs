/*
 * Draws four stacked, horizontally centred buttons in the novice, adept, master and godlike
 * styles. Every button does the same thing: it plays the sound, enables MakeButtonGui on "menu",
 * and disables GuiButtonPoziom on "menuPoziom" and EscButton on "menu". The four differ only in
 * their style.
 */
using UnityEngine;

public class GuiButtonPoziom : MonoBehaviour {


	public GUIStyle novice;
	public GUIStyle adept;
	public GUIStyle master;
	public GUIStyle godlike;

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
	// Use this for initialization
	public virtual void Start () 
	{
		a = audio;
		
		szer = Screen.width * 0.509f;
		wysokosc = 0.2f* Screen.height;
		
		positionScreenW = Screen.width;
		
		// przesuniecieX is half the button width, truncated, so positionScreenW/2 - przesuniecieX
		// centres the button. At width 1280, szer is 651.52, przesuniecieX 325 and the left edge
		// 315.
		przesuniecieX = (int)(positionScreenW/2 * 0.509f);
		przesuniecieY = (int)(Screen.height*0.0625f);

		// Row pitch: at height 720, przesuniecieY is 45, wysokosc 144 and roznica 164, so the rows
		// start at 45, 209, 373 and 537 with a 20 px gap between them.
		roznica = (int)(Screen.height*0.229f);

		menu = GameObject.Find("menu");
		menuPoziom= GameObject.Find("menuPoziom");

	}
	
	public virtual void OnGUI () 
	{

		
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY, szer, wysokosc), obraz, novice))
			{
			// Turning GuiButtonPoziom off on menuPoziom stops that component's OnGUI from the next
			// GUI pass, so control passes to MakeButtonGui.
			a.Play();

			(  (MakeButtonGui) menu.GetComponent(typeof(MakeButtonGui) )  ).enabled =true ;
			(  (GuiButtonPoziom) menuPoziom.GetComponent(typeof(GuiButtonPoziom) )  ).enabled =false ;
			(  (EscButton) menu.GetComponent(typeof(EscButton) )  ).enabled =false ;

			}

		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica, szer, wysokosc), obraz, adept))
			{
			a.Play();

			(  (MakeButtonGui) menu.GetComponent(typeof(MakeButtonGui) )  ).enabled =true ;
			(  (GuiButtonPoziom) menuPoziom.GetComponent(typeof(GuiButtonPoziom) )  ).enabled =false ;
			(  (EscButton) menu.GetComponent(typeof(EscButton) )  ).enabled =false ;
				}

		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica*2, szer, wysokosc), obraz, master))
				{
			a.Play();

			(  (MakeButtonGui) menu.GetComponent(typeof(MakeButtonGui) )  ).enabled =true ;
			(  (GuiButtonPoziom) menuPoziom.GetComponent(typeof(GuiButtonPoziom) )  ).enabled =false ;
			(  (EscButton) menu.GetComponent(typeof(EscButton) )  ).enabled =false ;
				}
		
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica*3, szer, wysokosc), obraz, godlike))
					{
			a.Play();

			(  (MakeButtonGui) menu.GetComponent(typeof(MakeButtonGui) )  ).enabled =true ;
			(  (GuiButtonPoziom) menuPoziom.GetComponent(typeof(GuiButtonPoziom) )  ).enabled =false ;
			(  (EscButton) menu.GetComponent(typeof(EscButton) )  ).enabled =false ;

					}
		
	}

}
