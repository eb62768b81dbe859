/*
 * Runs one level of a ball game. Start hides the menus and reads saved progress. The physics
 * callbacks on this object count stars or detect a fall, and each outcome starts a timed coroutine
 * that shows the win or game-over UI. A fall also lowers a counter kept on the ad manager, and an
 * interstitial ad plays when that counter reaches zero. The public methods are button handlers,
 * and those that pause or load a scene set Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level1_2 : MonoBehaviour
{
	[Header("<<<<<<<<|   HOME   |>>>>>>>>>")]
	public GameObject Pause_btn;

	[Header("<<<<<<<<|   AUDIOS  Object |>>>>>>>>>")]
	public AudioSource AsGame_over;
	public AudioSource Rolling_Ball;
	public AudioSource Ballhit;
	public AudioSource ASWin;
	public AudioSource Ding;

	//Joystick
	public R_joystick Rjoy;
	public Joystick Ljoy;

	[Header("<<<<<<<<|   LEVEL   |>>>>>>>>>")]
	public static int GAMEWIN2 = 0;

	[Header("<<<<<<<<|   PAUSE   |>>>>>>>>>")]
	public GameObject Pause_menu;

	[Header("<<<<<<<|   BTN STOP    |>>>>>>>>")]
	public GameObject btn1;
	public GameObject btn2;
	public GameObject btn3;
	public GameObject btn4;

	[Header("<<<<<<<|   GAME OBJECT    |>>>>>>>>")]
	public GameObject Becarefull;
	public GameObject Becarefull_sign;
	public GameObject Down_collider;

	[Header("<<<<<<<|   UI    |>>>>>>>>")]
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


	[Header("<<<<<<<|   VARIABLES    |>>>>>>>>")]

	public int StarCounter;

	public float ball_x;

	//ADD MANAGER
	public GameObject ad_ref;
	Ad_aip_manager admanager_ref;

	void Start()
	{
		// The ad manager and both joysticks are found by tag, so objects with these tags must
		// exist in the scene when Start runs.
		ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
		admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();


		GAMEWIN2 = PlayerPrefs.GetInt("GAMEWIN2");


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

		// Each star raises the count, refreshes the label and is destroyed. For example, the third
		// star sets the label to "3/3" and starts the win.
		if (other.gameObject.tag == "Star")
		{
			Star_label_ui.Play("Scrore_star_anim");
			StarCounter++;
			StarCountLable.text = StarCounter.ToString() + "/3";

			Ding.Play();
			Destroy(other.gameObject);

			if (StarCounter == 3)
			{
				// Switching off the fall collider keeps a later drop from also starting the
				// game-over sequence once the level is won.
				Down_collider.GetComponent<Collider>().enabled = false;
				btn1.SetActive(false);
				btn2.SetActive(false);
				btn3.SetActive(false);
				btn4.SetActive(false);
				Rjoy.R_Upmove = 0;
				Ljoy.L_Upmove = 0;
				Becarefull.SetActive(false);
				Becarefull_sign.SetActive(false);

				// The coroutine is started by its name, so renaming Level_win means changing this
				// string too.
				StartCoroutine("Level_win");
			}



		}


		// Reaching the bottom collider hides the stop buttons and zeroes the joysticks. It then
		// starts the game-over UI and the ad countdown as two separate coroutines.
		if (other.gameObject.tag == "Down_collider_tag")
		{
			Becarefull.SetActive(false);
			Becarefull_sign.SetActive(false);
			btn1.SetActive(false);
			btn2.SetActive(false);
			btn3.SetActive(false);
			btn4.SetActive(false);
			Rjoy.R_Upmove = 0;
			Ljoy.L_Upmove = 0;
			Becarefull.SetActive(false);
			Becarefull_sign.SetActive(false);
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

	IEnumerator Level_win()
	{
		Pause_btn.SetActive(false);
		// WaitForSeconds uses scaled time, so a pause during this wait holds the panel back until
		// play resumes.
		yield return new WaitForSeconds(0.5f);

		GameWinLabel_obj.SetActive(true);
		Win_Pannel.SetActive(true);


		Win_menu_Anim.SetBool("Win_pannel_anim", true);
		GameWinLabel.Play("Level_Win_text_Anim");

		ASWin.Play();
	}

	IEnumerator Game_Over()
	{
		Pause_btn.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		AsGame_over.Play();

		Game_over_menu.SetActive(true);


		GameOverlabel.SetBool("Gameover_labelanim", true);
		GameOverMenu.SetBool("Game_over_menu", true);
		Ljoystic.SetActive(false);
		Rjoystic.SetActive(false);

	}

	/// <summary>
	/// Trace with Counter at 1: it drops to 0 before the wait, then the ad plays and Counter is set
	/// to 4. Counting only these decrements, the fourth game over after that shows the next ad.
	/// </summary>
	IEnumerator GameoverAdRunning()
	{
		admanager_ref.Counter = admanager_ref.Counter - 1;
		yield return new WaitForSeconds(0.5f);
		print("Admanager counter is :" + admanager_ref.Counter);
		if (admanager_ref.Counter == 0)
		{
			Ad_aip_manager.Instance.ShowInterstitialAd();
			admanager_ref.Counter = 4;
			print("Admanager counter is :" + admanager_ref.Counter);
		}
	}

	/// <summary>
	/// The REFF object's Level_Select_menu is asked to unlock the next level only when the saved
	/// flag is still 0. The flag is then set to 1, so replaying a level that was already won never
	/// unlocks a second time.
	/// </summary>
	public void GoLevel3()
	{

		if (GAMEWIN2 == 0)
		{
			GameObject reff = GameObject.Find("REFF");
			Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
			levelSelect.NextLevelUnlock();
		}


		PlayerPrefs.SetInt("GAMEWIN2", 1);
		SceneManager.LoadScene("Level_1.3");

	}

	public void GoHome()
	{
		// timeScale is set back to 1 here because GamePause sets it to 0.
		Time.timeScale = 1f;
		SceneManager.LoadScene("Level_Select_Menu");
	}

	public void RetryLevel()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene("Level_1.2");
	}

	public void GamePause()
	{
		Pause_menu.SetActive(true);
		// At a timeScale of 0, physics and scaled-time waits stop until GameContinue or a
		// scene-loading button sets it back to 1.
		Time.timeScale = 0;
	}

	public void GameContinue()
	{
		Pause_menu.SetActive(false);
		Time.timeScale = 1f;
	}


	public void GoMainMenu()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene("Home");
	}

}
