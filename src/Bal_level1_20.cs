/*
 * Runs a level that is won by collecting four stars and lost by falling onto a bottom trigger.
 * Start reads the saved win flag, clears the win, pause and game-over UI, and finds the joysticks
 * and the ad manager by tag. The trigger and collision callbacks on this object update the star
 * count, play sounds, and on either outcome disable the stop buttons and zero the joysticks'
 * upward movement. The coroutines then show the result panels after a short delay. Each game over
 * also counts down toward an interstitial ad, and the button handlers move between scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level1_20 : MonoBehaviour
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
    public static int GAMEWIN20 = 0;

    [Header("<<<<<<<<|   PAUSE   |>>>>>>>>>")]
    public GameObject Pause_menu;

    [Header("<<<<<<<|   BTN STOP    |>>>>>>>>")]
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject btn4;

    [Header("<<<<<<<|   GAME OBJECT    |>>>>>>>>")]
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
        // The object tagged Ad_Manager must be present in the scene, because its component is
        // fetched straight from the result.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();


        GAMEWIN20 = PlayerPrefs.GetInt("GAMEWIN20");


        Pause_menu.SetActive(false);

        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);

        Game_over_menu.SetActive(false);

        levelinfo.SetActive(true);



        // These tag lookups replace whatever joystick references the inspector held.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();



    }

    void OnTriggerEnter(Collider other)
    {

        // A star plays the label animation and ding and updates the "n/4" text, then is destroyed
        // so it can't be counted again. For example, the fourth star gives "4/4" and starts
        // Level_win.
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            StarCountLable.text = StarCounter.ToString() + "/4";

            Ding.Play();
            Destroy(other.gameObject);

            if (StarCounter == 4)
            {
                // The bottom collider is switched off first, so a drop after winning can't also
                // start Game_Over.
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


        // A fall hides the four stop buttons and sets both joysticks' upward movement to 0. It
        // then runs the game-over UI and the ad countdown as two independent coroutines.
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");

        }

        if (other.gameObject.tag == "Sound_Collider")
        {
            Rolling_Ball.Play();
        }

    }
    /// <summary>
    /// These collisions only play the hit sound, and only for the two stop objects.
    /// </summary>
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
        // This is a scaled-time wait, so a pause with timeScale 0 delays the panel until
        // GameContinue runs.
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
        // The pause button is hidden before the delay, so the game can't be paused while the
        // game-over menu appears.
        yield return new WaitForSeconds(0.2f);
        AsGame_over.Play();

        Game_over_menu.SetActive(true);


        GameOverlabel.SetBool("Gameover_labelanim", true);
        GameOverMenu.SetBool("Game_over_menu", true);
        Ljoystic.SetActive(false);
        Rjoystic.SetActive(false);

    }

    /// <summary>
    /// The shared Counter drops before the half-second wait. When it reaches exactly 0, the ad
    /// plays and Counter is set to 4. Trace from 4: the game overs take it to 3, 2, 1 and then 0,
    /// so the fourth one shows an ad, counting only this code's changes.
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
    /// An interstitial is requested on every press, before the unlock check. The unlock on REFF's
    /// Level_Select_menu happens only while the saved flag is 0. The flag is then set to 1 and
    /// Level_2.1 loads.
    /// </summary>
    public void GoLevel21()
    {
        Ad_aip_manager.Instance.ShowInterstitialAd();

        if (GAMEWIN20 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }


        PlayerPrefs.SetInt("GAMEWIN20", 1);
        SceneManager.LoadScene("Level_2.1");

    }

    public void GoLevel_Select()
    {
        // timeScale is set back to 1 before leaving, since GamePause may have set it to 0.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_1.20");
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Freezes physics and scaled waits until a handler sets timeScale back to 1.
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
