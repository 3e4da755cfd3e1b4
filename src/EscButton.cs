/*
 * Draws the same lower-right back button as Esc. A click plays a sound, disables this component,
 * enables MakeButtonGui on the menu object and disables GuiButtonPoziom on menuPoziom.
 */
using System;
using UnityEngine;
[System.Serializable]

public class EscButton : MonoBehaviour
{
	public GUIStyle esc;
	int przesuniecieX;
	int przesuniecieY;
	float szer;
	float wysokosc;
	float positionScreenW;

	Texture obraz;


	GameObject menu;
	GameObject menuPoziom;

AudioSource a;
	void  Start (){
		a= audio; //<-audio for buttons
		szer = (Screen.width)*0.105f;
		wysokosc = 0.1875f*Screen.height;
		positionScreenW = Screen.width;
		przesuniecieX = (int)(0.128f* Screen.width);
		przesuniecieY = (int)(Screen.height*0.750f);

		// Both objects are looked up once by name at Start, so they need to exist in the scene by
		// then.
		menu = GameObject.Find("menu");
		menuPoziom = GameObject.Find("menuPoziom");

	}
	void  OnGUI (){



		if (GUI.Button(new Rect(positionScreenW-przesuniecieX, przesuniecieY, szer, wysokosc), obraz,esc ))
		{
			a.Play();

			menu.GetComponent<EscButton>().enabled = false;
			menu.GetComponent<MakeButtonGui>().enabled = true;
			menuPoziom.GetComponent<GuiButtonPoziom>().enabled = false;

		}
	}


}
