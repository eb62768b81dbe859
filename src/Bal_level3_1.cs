/*
 * Runs one ball level's outcome. Trigger contacts with stars raise a counter shown as a count out
 * of 9, and reaching 9 ends the level as a win; touching the down collider ends it as a loss. Both
 * outcomes hide the four buttons, zero both joysticks' up-move values, and start timed coroutines
 * that reveal the win or game-over UI. Each loss also steps a Counter held on the scene's ad
 * manager, which shows an interstitial ad when it reaches zero. Public methods serve menu buttons
 * for pausing, resuming, retrying and moving to other scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bal_level3_1 : MonoBehaviour {
	public GameObject Pause_btn;
	public AudioSource AsGame_over,Rolling_Ball,Ballhit,ASWin,Ding;
	public R_joystick Rjoy;
	public Joystick Ljoy;
	public GameObject Pause_menu,btn1,btn2,btn3,btn4,Down_collider;
	public Text StarCountLable;
	public Animator Star_label_ui,Win_menu_Anim;
	public GameObject Win_Pannel,GameWinLabel_obj,levelinfo,Game_over_menu;
	public Animator GameOverMenu,GameOverlabel,GameWinLabel;
	public GameObject Ljoystic,Rjoystic;
	public int StarCounter;
	public float ball_x;
	/// <summary>
	/// Start reads this from PlayerPrefs, and GetInt returns 0 for a missing key, so 0 means the
	/// win has not been stored yet. Being static, it is shared by every instance of this class.
	/// </summary>
	public static int GAMEWIN41 = 0;
	public GameObject ad_ref;
	Ad_aip_manager admanager_ref;

    private void Start()
    {
		ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
		// Needs an object tagged Ad_Manager in the scene; its Counter is shared with every loss
		// handled below.
		admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

		GAMEWIN41 = PlayerPrefs.GetInt("GAMEWIN41");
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
			if (other.gameObject.tag=="Star")
		{ 
			Star_label_ui.Play("Scrore_star_anim");
			StarCounter++;
			StarCountLable.text = StarCounter + "/9";
			Ding.Play();
			Destroy(other.gameObject);
			// Turning off the down collider here keeps a later fall from also starting the
			// game-over path after the ninth star.
			if (StarCounter == 9)
			{
					Down_collider.GetComponent<Collider>().enabled = false; 
					btn1.SetActive(false);
					btn2.SetActive(false);
					btn3.SetActive(false);
					btn4.SetActive(false);
					Rjoy.R_Upmove = 0;
					Ljoy.L_Upmove = 0;
					StartCoroutine("Level_win");
			}
		}
		if (other.gameObject.tag=="Down_collider_tag")
		{ 
				btn1.SetActive(false);
				btn2.SetActive(false);
				btn3.SetActive(false);
				btn4.SetActive(false);
				Rjoy.R_Upmove = 0;
				Ljoy.L_Upmove = 0;
				// Coroutines are started by string name, so renaming Game_Over, GameoverAdRunning
				// or Level_win breaks these calls without a compile error.
				StartCoroutine("Game_Over");
			StartCoroutine("GameoverAdRunning");
		} 
		if (other.gameObject.tag=="Sound_Collider")
		{ 
			Rolling_Ball.Play();
		}
	}
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag== "R_Stop_tag")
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
		yield return new WaitForSeconds(0.5f);
		GameWinLabel_obj.SetActive(true);
		Win_Pannel.SetActive(true);
		Win_menu_Anim.SetBool("Win_pannel_anim",true);
		GameWinLabel.Play("Level_Win_text_Anim"); 
		ASWin.Play();
	}
	IEnumerator Game_Over()
	{
		Pause_btn.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		AsGame_over.Play();
		Game_over_menu.SetActive(true); 
		GameOverlabel.SetBool("Gameover_labelanim",true);
		GameOverMenu.SetBool("Game_over_menu",true);
		Ljoystic.SetActive(false);
		Rjoystic.SetActive(false);
	}
	IEnumerator GameoverAdRunning()
	{
		// For example, with Counter at 4, four losses give 3, 2, 1 and 0, and the fourth loss
		// shows the ad and resets the counter to 4.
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
	public void GoLevel42()
	{
		// Only the first win unlocks the next level, through the object named REFF. Later replays
		// skip this because the key below is already saved as 1.
		if (GAMEWIN41 == 0)
		{
			GameObject reff = GameObject.Find("REFF");
			Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
			levelSelect.NextLevelUnlock();
		}
		PlayerPrefs.SetInt("GAMEWIN41", 1);
		SceneManager.LoadScene("Level_3.2");
	}
	public void GoLevel_Select()
	{
		// Time.timeScale carries over across scene loads, so it is reset in case the pause menu
		// left it at 0.
		Time.timeScale = 1f;
		SceneManager.LoadScene("Level_Select_Menu");
	}
	public void RetryLevel()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene("Level_3.1");
	}
	public void GamePause()
	{
		Pause_menu.SetActive(true);
		// WaitForSeconds runs on scaled time, so any pending win or game-over coroutine stalls
		// while the game is paused.
		Time.timeScale = 0f;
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
