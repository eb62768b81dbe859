/*
 * Drives a ball level won by collecting eleven stars. Each star trigger updates the n/11 label,
 * and the eleventh starts Level_win after input is shut off. A trigger tagged Down_collider_tag
 * starts Game_Over and GameoverAdRunning together. The remaining public methods serve menu
 * buttons, and GoLevel36 stores the clear before loading Level_2.16.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Bal_level2_15 : MonoBehaviour
{	
	/// <summary>
	/// Loaded in Start from the GAMEWIN35 key; stays 0 until a clear has been saved.
	/// </summary>
	public static int GAMEWIN35=0;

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
		// PlayerPrefs.GetInt returns 0 for a missing key, which GoLevel36 treats as a first clear.
		GAMEWIN35 = PlayerPrefs.GetInt("GAMEWIN35");
		Pause_menu.SetActive(false);
		Win_Pannel.SetActive(false);
		GameWinLabel_obj.SetActive(false);
		Game_over_menu.SetActive(false);
		levelinfo.SetActive(true);

		Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
		Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick >();
	}
	
void OnTriggerEnter(Collider other)
{		
    if (other.gameObject.tag == "Star")
    {

        Star_label_ui.Play("Scrore_star_anim");
        StarCounter++;
        // The label and the check below both use 11, so a changed star count needs both updated.
        // Example: the fourth star shows 4/11.
        StarCountLable.text=StarCounter.ToString()+"/11";
        Ding.Play();
        Destroy(other.gameObject);

        // Equality fires once, because each star is destroyed and cannot be counted again.
        if (StarCounter == 11)//total star number should be put inside if condition
        {
            // A disabled collider generates no further contacts, so the bottom can no longer
            // register once the level is won.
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
        // Both coroutines run side by side: the menu appears after 0.2 s, the ad check after 0.5
        // s.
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
/// The pause button is hidden first, so it is gone during the 0.5 s before the win panel.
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
      // Counter is shared state on the ad manager. Example: at 1 a fall leaves 0, an interstitial
      // shows and the count becomes 4.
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


public void GoLevel36()
{
	// A reward-based ad is requested first, then the REFF unlock runs only when the flag is 0,
	// then the flag is stored as 1.
	Ad_aip_manager.Instance.ShowRewardBasedAd();
			if(GAMEWIN35==0)
			{
			GameObject reff = GameObject.Find("REFF");
			Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
			levelSelect.NextLevelUnlock();
			}
			PlayerPrefs.SetInt("GAMEWIN35",1);
	SceneManager.LoadScene("Level_2.16");
}

public void GoLevel_Select()
{
    // Restores normal time because a pause leaves the global scale at 0 across scene loads.
    Time.timeScale = 1;
    SceneManager.LoadScene("Level_Select_Menu");
}

public void RetryLevel()
{
    Time.timeScale = 1;
    SceneManager.LoadScene("Level_2.15");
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
