/*
 * Runs one ball level. Start hides the result panels and finds the ad manager and both joysticks
 * by tag. The trigger and collision callbacks then count stars, play sounds and detect a fall.
 * Collecting all 7 stars, or touching the fall collider, hides the four buttons and zeroes both
 * joysticks' Upmove values; a coroutine then shows the win or game-over UI after a short delay. A
 * fall also lowers a counter on the ad manager, and an interstitial is shown when it reaches zero.
 * The button handlers record the first win in PlayerPrefs, unlock the next level once and load
 * scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Bal_level3_18 : MonoBehaviour
{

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
    public GameObject  Rjoystic;


    /// <summary>
    /// Stars collected in this run. Being public, a value set in the Inspector becomes the starting
    /// count, which the win check in OnTriggerEnter compares with 7.
    /// </summary>
    public int StarCounter;
    public float ball_x;

    // ads 
    public GameObject ad_ref;
    /// <summary>
    /// Filled in Start from the object tagged Ad_Manager; only GameoverAdRunning reads and writes
    /// its Counter.
    /// </summary>
    Ad_aip_manager admanager_ref;

    //static int variable
    static public int GAMEWIN58 =0;


    //start function
    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref= ad_ref.GetComponent<Ad_aip_manager>();

        // GetInt returns 0 for a key that was never written, so 0 means this level has not been
        // won before; GoLevel59 checks this before unlocking.
        GAMEWIN58 = PlayerPrefs.GetInt("GAMEWIN58");

        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // These lookups replace any joysticks assigned in the Inspector, so the scene needs
        // objects tagged R_joy_tag and L_joy_tag or GetComponent is called on null.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }
    // TRIGGER DETECT FUNCTION 
    private void OnTriggerEnter(Collider other)
    {
//LEVEL WIN 
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            // The total shown here is typed by hand and must match the 7 in the check below.
            this.StarCountLable.text = StarCounter.ToString() + "/7";
            Ding.Play();
            Destroy(other.gameObject);
            if (StarCounter == 7)
            {
                // The check is ==, so this runs once, on the 7th star; disabling the fall collider
                // keeps a later drop from also starting game over.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;

                // Started by name, so renaming Level_win breaks it without a compile error.
                StartCoroutine("Level_win");

            }
        }
//GAME OVER 
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            // The UI and the ad count run as separate coroutines, and neither waits for the other.
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");
        }
        //SOUND 
        if (other.gameObject.tag == "Sound_Collider")
        {
            Rolling_Ball.Play();
        }
    }
    private void OnCollisionEnter(Collision other)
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

    // level win ui function stat_______________
    IEnumerator Level_win()
    {
        Pause_btn.SetActive(false);
        // Hiding the pause button before the wait stops a pause mid-delay; WaitForSeconds counts
        // scaled time, so timeScale 0 would hold the panel back.
        yield return new WaitForSeconds(0.5f);
        GameWinLabel_obj.SetActive(true);
        Win_Pannel.SetActive(true);
        Win_menu_Anim.SetBool("Win_pannel_anim", true);
        GameWinLabel.Play("Level_Win_text_Anim");
        ASWin.Play();
    }


    //GAME OVER UI FUNCTION START____________
    IEnumerator Game_Over()
    {
        Pause_btn.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        AsGame_over.Play();
        Game_over_menu.SetActive(true);

        GameOverlabel.SetBool("Gameover_labelanim", true);
        GameOverMenu.SetBool("Game_over_menu", true);
        // Joystick objects are hidden only here; on a win they stay visible, with their Upmove
        // values already zeroed.
        Ljoystic.SetActive(false);
        Rjoystic.SetActive(false);
       


    }

    //GAME OVER AD COUNTER FUNCTION START__________
    IEnumerator GameoverAdRunning()
    {
        // Counter belongs to the ad manager, not this level. Example: at 1 it drops to 0, the
        // check below shows an interstitial and sets it to 4, so the next ad comes after four more
        // falls. Only an exact 0 shows one.
        admanager_ref.Counter--;
        yield return new WaitForSeconds(0.5f);
        print("Admanager counter is :" + admanager_ref.Counter);

        if (admanager_ref.Counter == 0)
        {
            Ad_aip_manager.Instance.ShowInterstitialAd();
            admanager_ref.Counter=4;
            print("Admanager counter is :" + admanager_ref.Counter);
        }

    }
  

    public void GoLevel59()
    {
        // An interstitial is requested on every press, before the unlock check and the scene load.
        Ad_aip_manager.Instance.ShowInterstitialAd();
        if (GAMEWIN58 == 0)
        {
            // GameObject.Find needs an active object named REFF; writing the flag to 1 afterwards
            // keeps replays from unlocking again.
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN58", 1);
        SceneManager.LoadScene("Level_3.19");
    }
    public void GoLevel_Select()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_3.18");
    }
    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // timeScale is global and survives scene loads, so GameContinue and the
        // retry, level-select and main-menu buttons set it back to 1.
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
