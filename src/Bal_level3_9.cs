/*
 * Runs one ball level with a target of 10 stars. Collisions decide whether the round is won or
 * lost, and the end-of-round buttons lead to the next level, a retry, or the menus. Start resets
 * the panels and binds the joysticks and the ad manager by tag, and OnTriggerEnter starts the win
 * or game-over coroutines. The PlayerPrefs key GAMEWIN49 records a first win; GoLevel50 checks it
 * so that levelReached moves forward only once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bal_level3_9 : MonoBehaviour


{
	
	
	/// <summary>
	/// Mirrors PlayerPrefs GAMEWIN49: 0 before the first win, 1 after GoLevel50 runs.
	/// </summary>
	public static int GAMEWIN49 = 0;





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

	//Win
	public Animator Win_menu_Anim;
	public GameObject Win_Pannel;
	public GameObject GameWinLabel_obj;

	//level info
	public GameObject levelinfo;

	
	//Gameover
	public GameObject Game_over_menu;
	public Animator GameOverMenu;
	public Animator GameOverlabel;

	public  Animator GameWinLabel;

	public GameObject Ljoystic;
	public GameObject Rjoystic;

	/// <summary>
	/// Stars picked up this attempt; reaching exactly 10 triggers the win.
	/// </summary>
	public int StarCounter;


	public float ball_x;


	//Admanager 

	public GameObject ad_ref;
	
	private Ad_aip_manager admanager_ref;



	void Start()


	{

		ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
		// Requires an object tagged Ad_Manager. The shared game-over counter is kept on its
		// Ad_aip_manager.
		admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();


		//player prefs
		GAMEWIN49 = PlayerPrefs.GetInt("GAMEWIN49");


		Pause_menu.SetActive(false);

		Win_Pannel.SetActive(false);

		GameWinLabel_obj.SetActive(false);


		Game_over_menu.SetActive(false);

		levelinfo.SetActive(true);

		// These tag lookups overwrite the joysticks set in the Inspector.
		Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
		Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();


    }




	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Star"){

			Star_label_ui.Play("Scrore_star_anim");

			StarCounter++;

			StarCountLable.text = StarCounter.ToString () + "/" + "10";


			Ding.Play ();


			// Removing the star stops it from being counted again.
			Destroy(other.gameObject);

			// Exact equality means the win branch runs once, on the tenth star.
			if (StarCounter == 10){
				
				
				// Disables the floor trigger, so a fall after winning cannot also cause a game
				// over.
				Down_collider.GetComponent<Collider>().enabled = false;
				
				btn1.SetActive (false);
				btn2.SetActive (false);
				btn3.SetActive (false);
				btn4.SetActive (false);
				// Together with the hidden buttons, zeroing these values freezes player control.
				Rjoy.R_Upmove = 0;
				Ljoy.L_Upmove = 0;
				StartCoroutine ("Level_win");
				
				
			}
		}



		if (other.gameObject.tag == "Down_collider_tag"){

			
			btn1.SetActive (false);
			btn2.SetActive (false);
			btn3.SetActive (false);
			btn4.SetActive (false);
			
			Rjoy.R_Upmove = 0;
			Ljoy.L_Upmove = 0;
			
			StartCoroutine ("Game_Over");
			
			// Started alongside Game_Over and independent of its animation.
			StartCoroutine ("GameoverAdRunning");


		}

		
		if (other.gameObject.tag == "Sound_Collider"){
			
			
			Rolling_Ball.Play ();
			
			
			
		}




	}



	void OnCollisionEnter(Collision other){




		if (other.gameObject.tag == "R_Stop_tag"){

			Ballhit.Play ();



		}
		
		
		if (other.gameObject.tag == "L_Stop_tag"){

			Ballhit.Play ();



		}


	}
 

	IEnumerator Level_win()
	{
		
		Pause_btn.SetActive (false);
		
		// This is a scaled-time wait, so it stalls if Time.timeScale is 0. The pause button is
		// hidden before it starts.
		yield return new WaitForSeconds(.5f);
		GameWinLabel_obj.SetActive(true);

		Win_Pannel.SetActive(true);
		Win_menu_Anim.SetBool ("Win_pannel_anim",true);
		
		GameWinLabel.Play("Level_Win_text_Anim");
		
		ASWin.Play ();

	
	}


	IEnumerator Game_Over()
	{

		Pause_btn.SetActive (false);
		yield return new WaitForSeconds(.2f);


		AsGame_over.Play ();
		

		Game_over_menu.SetActive (true);

		GameOverlabel.SetBool ("Gameover_labelanim", true);
		GameOverMenu.SetBool ("Game_over_menu", true);


		Ljoystic.SetActive (false);

		Rjoystic.SetActive (false);



	}



	IEnumerator GameoverAdRunning()
	{
		
		// Decremented immediately and tested after half a second. Only an exact 0 shows the
		// interstitial and resets the counter to 4, so from 4 every fourth game over shows an ad.
		admanager_ref.Counter = admanager_ref.Counter - 1;
		
		yield return new WaitForSeconds (.5f);
		print("Admanager counter is :" + admanager_ref.Counter);
		
		if (admanager_ref.Counter ==0){
			
			
			Ad_aip_manager.Instance.ShowInterstitialAd();
			admanager_ref.Counter = 4;
			print("Admanager counter is :" + admanager_ref.Counter);
			
			
		}
		
		
		
		
	}
	


	public void GoLevel50(){
		
		
		// On a replay after a win, GAMEWIN49 is 1 and the unlock is skipped. The lookup needs an
		// object named REFF with a Level_Select_menu.
		if (GAMEWIN49 == 0){
			
			GameObject reff = GameObject.Find("REFF");
			Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu> ();
			
			
			levelSelect.NextLevelUnlock ();
			
		}
		
		
		// Set after the test, so the first win still sees 0.
		PlayerPrefs.SetInt ("GAMEWIN49", 1);
		
		SceneManager.LoadScene("Level_3.10");
		
		
	}
	

	
	public void GoLevel_Select(){
		
		
		Time.timeScale = 1f;
		SceneManager.LoadScene("Level_Select_Menu");

		
	}
	

	
	public void RetryLevel(){

		Time.timeScale = 1f;
		SceneManager.LoadScene ("Level_3.9");

	}



	public void GamePause(){
		
		
		Pause_menu.SetActive (true);
		
		
		// Time.timeScale is global and stays set across scene loads, so GameContinue and the
		// retry, level-select and main-menu buttons set it back to 1.
		Time.timeScale = 0f;
		

		
	}
	
	public void GameContinue(){
		
		
		Pause_menu.SetActive (false);
		
		
		Time.timeScale = 1f;
		

		
	}





	
	public void GoMainMenu(){
		

	Time.timeScale = 1f;
	SceneManager.LoadScene("Home");


		
	}
	

	


}
