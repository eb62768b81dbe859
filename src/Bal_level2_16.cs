/*
 * Controls a ball level that counts eleven stars to a win and ends the run when the ball enters a
 * trigger tagged Down_collider_tag. Both endings switch off the four button objects and the
 * joystick move values, then a coroutine shows the result panel after a short scaled-time wait.
 * Falls also decrement the ad manager's counter, and GoLevel37 saves the clear before moving on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Bal_level2_16 : MonoBehaviour
{	
	/// <summary>
	/// Cleared flag, loaded from PlayerPrefs key GAMEWIN36 in Start; 0 means no saved clear.
	/// </summary>
	public static int GAMEWIN36=0;

	public GameObject Pause_btn;
	public AudioSource AsGame_over;
	public AudioSource Rolling_Ball;
	public AudioSource Ballhit;
	public AudioSource ASWin;
	public AudioSource Ding;


	public R_joystick Rjoy;
	public Joystick Ljoy;
	
	
	public GameObject Pause_menu;

	public GameObject btn1;
	public GameObject btn2;
	public GameObject btn3;
	public GameObject btn4;
	

	public GameObject Down_collider;

	public Text StarCountLable;
	public Animator Star_label_ui; 
	public Animator Win_menu_Anim;
	public GameObject Win_Pannel;
	public GameObject GameWinLabel_obj;
	public GameObject levelinfo;
	
	public GameObject Game_over_menu;
	public Animator GameOverMenu; 
	public Animator GameOverlabel; 
	public Animator GameWinLabel; 
	public GameObject Ljoystic;
	public GameObject Rjoystic;
	
	public int StarCounter;
	public float ball_x;
	

		 
	public GameObject ad_ref;
	Ad_aip_manager admanager_ref;


	 




	 void Start()
	{
		
		
		ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
		admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();
		
		
		GAMEWIN36 = PlayerPrefs.GetInt("GAMEWIN36");

		Pause_menu.SetActive(false);
		Win_Pannel.SetActive(false);
		GameWinLabel_obj.SetActive(false);
		Game_over_menu.SetActive(false);
		levelinfo.SetActive(true);

		// Tag lookups overwrite whatever the inspector held for Rjoy and Ljoy.
		Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
		Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
	}
	
	void OnTriggerEnter(Collider other)
	{		
		if (other.gameObject.tag == "Star")
		{
			
			Star_label_ui.Play("Scrore_star_anim");
			StarCounter++;
			StarCountLable.text=StarCounter.ToString()+"/11";
			Ding.Play();
			// Removing the star object stops repeat counting of the same star.
			Destroy(other.gameObject);

			if (StarCounter == 11)//total star number should be put inside if condition
			{
				
				Down_collider.GetComponent<Collider>().enabled = false;
				btn1.SetActive(false);
				btn2.SetActive(false);
				btn3.SetActive(false);
				btn4.SetActive(false);
				Rjoy.R_Upmove=0;
				Ljoy.L_Upmove=0;
				StartCoroutine("Level_win");
			}
			
		}
			
		if (other.gameObject.tag == "Down_collider_tag")
		{
		btn1.SetActive(false);
		btn2.SetActive(false);
		btn3.SetActive(false);
		btn4.SetActive(false);
		Rjoy.R_Upmove=0;
		Ljoy.L_Upmove=0;
		// Coroutines started by string must match their method names exactly, or the coroutine
		// does not start.
		StartCoroutine("Game_Over");
		
		 StartCoroutine("GameoverAdRunning");
		}
		
		if (other.gameObject.tag == "Sound_Collider")
		{
		Rolling_Ball.Play();
		}
		
	}
	
	void OnCollisionEnter(Collision other)
	{		
		if (other.gameObject.tag == "R_Stop_tag")
		{
		Ballhit.Play();
		}
		
		if (other.gameObject.tag == "L_Stop_tag")
		{
		Ballhit.Play();
		}
		
	}
	
	/// <summary>
	/// The 0.5 s wait uses scaled time, so a time scale of 0 holds the win panel back.
	/// </summary>
	IEnumerator Level_win()
	{
		Pause_btn.SetActive(false);
		yield return new WaitForSeconds (0.5f);

		GameWinLabel_obj.SetActive(true);
		Win_Pannel.SetActive(true);
		Win_menu_Anim.SetBool("Win_pannel_anim",true);
		GameWinLabel.Play("Level_Win_text_Anim");
		ASWin.Play();
		
		
	}




	IEnumerator Game_Over()
	{
		Pause_btn.SetActive(false);
		yield return new WaitForSeconds (0.2f);
		AsGame_over.Play();
		Game_over_menu.SetActive(true);
		GameOverlabel.SetBool("Gameover_labelanim", true);
		GameOverMenu.SetBool("Game_over_menu", true);
		
		Ljoystic.SetActive(false);
		Rjoystic.SetActive(false);
		
	}

	/// <summary>
	/// Example: a counter of 3 becomes 2 and no ad shows; only the fall that reaches 0 shows an
	/// interstitial, after which the count restarts from 4.
	/// </summary>
	IEnumerator GameoverAdRunning()
	{
      admanager_ref.Counter=admanager_ref.Counter-1;
	  yield return new WaitForSeconds (0.5f);
      print("Admanager counter is :"+admanager_ref.Counter);
	   if(admanager_ref.Counter==0)
	   {
		   
		    Ad_aip_manager.Instance.ShowInterstitialAd();
		    admanager_ref.Counter=4;
		    print("Admanager counter is :"+admanager_ref.Counter);
	   }
		
	}
	
	/// <summary>
	/// On a first clear the REFF object's NextLevelUnlock runs, then GAMEWIN36 is saved as 1 so
	/// repeat clears skip it before Level_2.17 loads.
	/// </summary>
	public void GoLevel37()
	{
		
			if(GAMEWIN36==0)
			{
			GameObject reff = GameObject.Find("REFF");
			Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
			levelSelect.NextLevelUnlock();
			}
			PlayerPrefs.SetInt("GAMEWIN36",1);
		SceneManager.LoadScene("Level_2.17");
	}
	
	public void GoLevel_Select()
	{
		// The scale is global and kept across scene loads, so it is set to 1 first.
		Time.timeScale = 1;
		SceneManager.LoadScene("Level_Select_Menu");
	}
	
	public void RetryLevel()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("Level_2.16");
	}
	
	/// <summary>
	/// Freezes physics and scaled coroutine waits until GameContinue.
	/// </summary>
	public void GamePause()
	{
		Pause_menu.SetActive(true);
		Time.timeScale=0;
	}
	
	public void GameContinue()
	{
		Pause_menu.SetActive(false);
		Time.timeScale = 1;
	}
	
	 public void GoMainMenu()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("Home");
	}
		
	
	
	
}
