/*
 * Shows this GUI texture once either result texture is visible; after that, a touch loads scene 3
 * if the ball's BounceBall wynik is nonzero, or scene 0 if it is zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TapScreen :  MonoBehaviour{ 

	private bool t;
	private GameObject PressButton;
	private GameObject ball;
	private GameObject YouLose;
	private GameObject YouWin;
	
	public void Start(){
	guiTexture.enabled = false;
	PressButton = GameObject.Find("PressButton");
	((TapScreen)PressButton.GetComponent(typeof(TapScreen))).enabled = false;
	YouWin = GameObject.Find("YouWin");
	YouLose = GameObject.Find("YouLose");
	ball = GameObject.Find("ball");
	
	}

	
	public void Update(){
	
	if(YouWin.guiTexture.enabled == true || YouLose.guiTexture.enabled == true )
	{
	guiTexture.enabled=true;
	t=true;
	
	}
	
	
    // t only becomes true after a result texture has been shown, so any touch before that is
    // ignored.
    if (Input.touchCount > 0 && t == true  && ((BounceBall)ball.GetComponent(typeof(BounceBall))).wynik!=0)
        {
       t=false;
       Application.LoadLevel (3);
        
        }
        
         else if (Input.touchCount > 0 && t == true  && ((BounceBall)ball.GetComponent(typeof(BounceBall))).wynik==0)
        {
       t=false;
       Application.LoadLevel (0);
        
        }

        
	}
	
	 public IEnumerator wait(){
   	yield return new WaitForSeconds(2);
	
	}

}
