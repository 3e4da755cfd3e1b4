/*
 * Runs the ball of a two-sided bounce game. Collisions with the paddles "Riceball" and "Riceball
 * 1" and with the court areas decide who scores. WynikEnemy and WynikMy advance two-digit scores
 * shown through textures, and Reset parks the ball before serving it again. The wait flag ties
 * these together: a scoring call closes it and only Reset reopens it. Reaching 15 points ends the
 * match by showing a banner, enabling TapScreen and setting Time.timeScale to 0.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BounceBall : MonoBehaviour
{
	//pozycja początkowa piłki
	float positionX=2f;
	float positionY=3.3f;
	float positionZ=-3f;

	/// <summary>
	/// Each score is a ones digit (punktEnemy, punktMy, 0 to 9) plus a tens digit (the D fields, 0
	/// or 1), used directly as indexes into the texture lists below.
	/// </summary>
	int punktEnemy;
	int punktEnemyD;
	int punktMy;
	int punktMyD;

	//wyniki na urzadzeniu(poza edytorem)
	public List<Texture> dziesiatkiEnemy = new List<Texture>();
	public List<Texture> jednosciEnemy = new List<Texture>();
	public List<Texture> dziesiatkiMy = new List<Texture>();
	public List<Texture> jednosciMy = new List<Texture>();

	/// <summary>
	/// These count consecutive counted hits on "Riceball" (count) and on "Riceball 1" (count1). A
	/// hit on one paddle clears the other's count, and the fourth hit in a row gives away a point.
	/// </summary>
	int count;
	int count1;

	public float speedLimit = 15f;

	float czas;
	public float boost;

	public float czas2;
	public AudioSource a1;
	public AudioSource a2;

	public AudioSource lose;

	public AudioSource win;
	/// <summary>
	/// Cleared by each scoring call and set again only at the end of Reset, so collisions during
	/// the two-second reset score nothing.
	/// </summary>
	bool wait=true;


	bool runStoper;
	//wynik- (czas, ilość trafdień- im szybciej tym lepiej, przegrany- 0p.)
	public float wynik= 600;
	int score;

	public Rigidbody rigid;
	public Transform thisTransform;

	GameObject player2WynikD;//deski
	GameObject player2Wynik;//jednosci
	GameObject player1WynikD; 
	GameObject player1Wynik;

	GameObject PressButton;//przycisk next level

	GameObject Riceball;//piłka oponenta do badania czy się porusza

//napisy kto wygrał przegrał
	GameObject YouLose;
	GameObject YouWin;


	GameObject cien_bala;
	public virtual void  Start (){
		rigid.isKinematic = true;
		resetStart();//reset startu
		YouLose=GameObject.Find("YouLose");
		YouLose.guiTexture.enabled=false;
		YouWin=GameObject.Find("YouWin");
		YouWin.guiTexture.enabled=false;
		player2WynikD=GameObject.Find("player2WynikD");player2Wynik=GameObject.Find("player2Wynik");
		player1WynikD=GameObject.Find("player1WynikD");player1Wynik=GameObject.Find("player1Wynik");
		PressButton=GameObject.Find("PressButton");
		cien_bala=GameObject.Find("cien_bala");
		Riceball = GameObject.Find("Riceball");
		// PlayerPrefs.GetFloat yields 0 for a missing key, which would freeze the game, so 0 falls
		// back to speed 1.
		Time.timeScale=PlayerPrefs.GetFloat("timeScale");
		if(Time.timeScale==0)
			Time.timeScale=1;
		Debug.Log(PlayerPrefs.GetFloat("timeScale"));
	}
	float licznik=0;
	/// <summary>
	/// Adds frame time while t is true and returns true once licznik reaches sekundy, then restarts
	/// from 0 and drops the overshoot. With sekundy 1 and 0.4 s frames, it fires on the third frame
	/// at 1.2.
	/// </summary>
	public virtual bool stoper(int sekundy,bool t){
		if(t){
			licznik+=Time.deltaTime;

			if(licznik>= sekundy ){
				Debug.Log("1sec"+licznik);
				licznik=0;
				
				return true;
			}
		}
		return false;
	}
	public virtual void  Update (){
		//czas gry
		wynik -= Time.deltaTime;

	}

	/// <summary>
	/// With physics on, a speed of 20 against speedLimit 15 is rescaled to 15 in the same
	/// direction. Below the limit, the else pairs with the inner if and sets drag to 0.
	/// </summary>
	public virtual void  FixedUpdate (){

		if(!rigid.isKinematic)
			if(rigid.velocity.magnitude >= speedLimit)
			/*Zwraca wielkośc wektora, czyli całą długośc wektora*/
			rigid.velocity = rigid.velocity.normalized * speedLimit;
		else
			rigid.drag = 0;
	}
	public virtual IEnumerator  OnCollisionEnter ( Collision theCollision  ){
		
		if(theCollision.gameObject.name == "Riceball"){
			
			a1.Play();
			if(rigid.isKinematic==true)
				rigid.isKinematic=false;
			//samo odbicie siłą w 2 roznych osiach
			if(Riceball.GetComponent<NewMove>().check()){
				rigid.velocity = new Vector3(rigid.velocity.x * boost, rigid.velocity.y * boost, 0);}
			// A contact within 0.1 s of the last one on the same paddle is not counted, but the
			// timestamp below is still refreshed.
			if (Time.timeSinceLevelLoad - czas <= 0.1f) {}
			else
			{ count1=0;
				count= count+1;
				
				
				if(count==4)
				{
					yield return StartCoroutine(sound(a2));//wynik
					WynikEnemy();
							StartCoroutine(Reset(2));
					
					
				}
				
			}
			czas = Time.timeSinceLevelLoad; 
		}//odstep czasu przez co kulka nie odbija się jak szalona
		
		if(theCollision.gameObject.name == "Riceball 1"){

			a1.Play();
			if(rigid.isKinematic==true)
				rigid.isKinematic=false;

				if (Time.timeSinceLevelLoad - czas2 <= 0.1f) {}
			else
			{count=0;
				count1= count1+1;
				
				if(count1==4)
				{
					yield return StartCoroutine(sound(a2));
					WynikMy();
					StartCoroutine(Reset(1));
					
				}
				
			}
			czas2 = Time.timeSinceLevelLoad; 
		}//odstep czasu przez co kulka nie odbija się
		
		// Touching a court area scores after the 0.4 s sound wait. A landing on BoiskoEnemy scores
		// for the player and serves from the player's spot.
		if(theCollision.gameObject.name == "BoiskoEnemy"){//collision w trigger boiska oznacza zdobycie punków dla @player1(gracz)
			//podzwonek
			yield return StartCoroutine(sound(a2));
			WynikMy();
				StartCoroutine(Reset(1));
			}
			
			if(theCollision.gameObject.name == "BoiskoMy")//co ponizej wyzej
			{
				yield return StartCoroutine(sound(a2));//podzwonek
				WynikEnemy();
					StartCoroutine(Reset(2));
				
				
			}
		}
	

	/// <summary>
	/// Ones count up to 9, then the tens digit becomes 1 and the ones return to 0, so 9 goes to 10
	/// and 15 shows as tens 1, ones 5.
	/// </summary>
	public virtual void  WynikEnemy (){//wynik EnemyVsMy
		if(!wait)
			return;
		wait=false;
		score++;
		
		if(punktEnemy<9 && punktEnemyD==0)
		{
			punktEnemy++;
			punktEnemyD=0;}
		else
			if(punktEnemy<9 && punktEnemyD==1){
				punktEnemy++;
				punktEnemyD=1;
			}
			else
		{
			punktEnemyD=1;
			punktEnemy=0;//zerowanie wyniku
		}
		player2WynikD.guiTexture.texture=dziesiatkiEnemy[punktEnemyD];
		player2Wynik.guiTexture.texture=jednosciEnemy[punktEnemy];
			
		
				if(punktEnemy==5 && punktEnemyD==1)
		{
		
			if(wynik<0)
			wynik=0;//gdy ujemna spowoduje wrazenie ujemnych punktowanych
			wynik=0;
			
			lose.Play();
			YouLose.guiTexture.enabled=true;
			PressButton.GetComponent<TapScreen>().enabled=true;
			Time.timeScale=0;
			punktEnemy=0;
			punktEnemyD=0;
			punktMyD=0;
			punktMy=0;//zerowanie wyniku

			
		}
		
	}
	public virtual IEnumerator  sound ( AudioSource a  ){
		a.Play();
		yield return new WaitForSeconds (0.4f);
	}
	public virtual void  WynikMy (){ // wynik jego ja My
		if(!wait)
			return;
		wait=false;
		if(punktMy<9 && punktMyD==0)
		{punktMy++;
			punktMyD=0;}
		else
			if(punktMy<9 && punktMyD==1)
		{
			punktMy++;
			punktMyD=1;
		}
		else{
			
			punktMyD=1;
			punktMy=0;//zerowanie wyniku
		}
		player1WynikD.guiTexture.texture=dziesiatkiMy[punktMyD];
		player1Wynik.guiTexture.texture=jednosciMy[punktMy];
			
		

		
		if(punktMy==5 && punktMyD==1)
		{
			if(wynik<0)
			wynik=0;
			// Rewards remaining time and few conceded points: 200 s left with score 3 gives
			// 200*100 + 12*2000 = 44000, stored under wynikKoncowy.
			wynik=wynik*100+(15-score)*2000;
			win.Play();
			PlayerPrefs.SetFloat("wynikKoncowy",wynik);
			YouWin.guiTexture.enabled=true;
			PressButton.GetComponent<TapScreen>().enabled=true;
			Time.timeScale=0; 
			punktEnemy=0;
			punktEnemyD=0;
			punktMy=0;
			punktMyD=0;//zerowanie wyniku
		
		}


	}
	public virtual void  resetStart (){
		rigid.isKinematic = true;
		thisTransform.position =new Vector3(positionX,positionY,positionZ);
		count=0;
		count1=0;
	}
	/// <summary>
	/// Hides the ball at (50,50,50) as a trigger with its shadow off and waits 2 s of scaled time.
	/// It then serves from (positionX, positionY, positionZ) for kulek 1, or from (-2, 3)
	/// otherwise. The ball stays kinematic until a paddle collision turns physics on.
	/// </summary>
	public virtual IEnumerator  Reset ( int kulek  ){
		rigid.isKinematic = true;
		thisTransform.position =new Vector3(50,50,50);
		collider.isTrigger=true;
		cien_bala.renderer.enabled=false;
		yield return new WaitForSeconds(2.0f);
	
		if(kulek==1)
			thisTransform.position =new Vector3(positionX,positionY,positionZ);
		else
			thisTransform.position =new Vector3(-2,3,positionZ);
		collider.isTrigger=false;
		cien_bala.renderer.enabled=true;
		rigid.isKinematic = true;
		count=0;count1=0;
		wait=true;
	
	
	
	}


}
