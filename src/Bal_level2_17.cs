/*
 * Handles a ball level needing twelve stars. The trigger handler counts them, updates the n/12
 * label and starts Level_win at twelve, while a trigger tagged Down_collider_tag starts Game_Over
 * and the ad countdown. Both paths first hide the four button objects and zero the joystick move
 * values. The public methods are menu actions that change time scale or load scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Bal_level2_17 : MonoBehaviour
{	
	/// <summary>
	/// Loaded from PlayerPrefs in Start and checked in GoLevel38; 0 means the unlock has not yet
	/// happened.
	/// </summary>
	public static int GAMEWIN37=0;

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
		// Start needs objects tagged Ad_Manager, R_joy_tag and L_joy_tag, since each result is
		// used without a check.
		ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
		admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();
		
		GAMEWIN37 = PlayerPrefs.GetInt("GAMEWIN37");

		Pause_menu.SetActive(false);
		Win_Pannel.SetActive(false);
		GameWinLabel_obj.SetActive(false);
		Game_over_menu.SetActive(false);
		levelinfo.SetActive(true);

		Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
		Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
	}
	
	void OnTriggerEnter(Collider other)
	{		
		if (other.gameObject.tag == "Star")
		{
			
			Star_label_ui.Play("Scrore_star_anim");
			StarCounter++;
			// Example: the seventh star makes the label read 7/12.
			StarCountLable.text=StarCounter.ToString()+"/12";
			Ding.Play();
			Destroy(other.gameObject);

			if (StarCounter == 12)//total star number should be put inside if condition
			{
				
				// Disabling this collider after the twelfth star stops it registering any further
				// contact.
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
		StartCoroutine("Game_Over");
		 
		 // Game_Over and this coroutine run concurrently; neither waits for the other.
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
	/// Hides the pause button immediately, then reveals the win UI and sound after 0.5 s.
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

	
	IEnumerator GameoverAdRunning()
	{
      // The count belongs to the ad manager object. Example: 1 becomes 0, an interstitial is shown
      // and the counter resets to 4.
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
	/// Only a first clear (flag 0) calls NextLevelUnlock on REFF; writing 1 to GAMEWIN37 means a
	/// replayed clear goes straight to Level_2.18.
	/// </summary>
	public void GoLevel38()
	{
		
		
			if(GAMEWIN37==0)
			{
			GameObject reff = GameObject.Find("REFF");
			Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
			levelSelect.NextLevelUnlock();
			}
			PlayerPrefs.SetInt("GAMEWIN37",1);
		SceneManager.LoadScene("Level_2.18");
	}
	
	public void GoLevel_Select()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("Level_Select_Menu");
	}
	
	public void RetryLevel()
	{
		// Reset to 1 because a pause's 0 would otherwise carry into the reloaded scene.
		Time.timeScale = 1;
		SceneManager.LoadScene("Level_2.17");
	}
	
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
