/*
 * Controls one level whose goal is collecting four stars without the ball falling onto a bottom
 * trigger. Start reads the saved win flag into a static field, hides the menus and binds the
 * joysticks and the ad manager by tag. OnTriggerEnter picks the outcome: the fourth star starts
 * Level_win, and a fall starts Game_Over together with an ad countdown shared through the ad
 * manager's Counter. Both paths disable the stop buttons and zero the joysticks' upward movement
 * before their coroutines show the panels after a short delay. Button handlers pause, resume,
 * reset the saved flag or load other scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level1_3 : MonoBehaviour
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
    public static int GAMEWIN3 = 0;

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

    /// <summary>
    /// Sets the saved flag back to 0, so the next win unlocks the next level again. The static
    /// GAMEWIN3 keeps its value until Start reads the key again.
    /// </summary>
    public void ResetTozero()
    {
        PlayerPrefs.SetInt("GAMEWIN3", 0);
    }
    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();


        // GetInt returns 0 for a key that was never saved.
        GAMEWIN3 = PlayerPrefs.GetInt("GAMEWIN3");


        Pause_menu.SetActive(false);

        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);

        Game_over_menu.SetActive(false);

        levelinfo.SetActive(true);



        // These lookups by tag replace any joystick references set in the inspector, so both
        // tagged joysticks must exist in the scene.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();



    }

    void OnTriggerEnter(Collider other)
    {

        // Each star animates the label, plays the ding, updates the "n/4" text and is destroyed.
        // For example, after three stars the next one shows "4/4" and starts the win.
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            StarCountLable.text = StarCounter.ToString() + "/4";

            Ding.Play();
            Destroy(other.gameObject);
            


            if (StarCounter == 4)
            {
                // Turning off the bottom collider stops a fall after the win from also starting
                // the game-over sequence.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;
                

                // Started by string, so this name has to match the coroutine method exactly.
                StartCoroutine("Level_win");
            }



        }


        // The fall path disables the four stop buttons and zeroes both joysticks' upward movement.
        // It then starts two coroutines, one for the game-over UI and one for the ad countdown.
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
    /// Hitting either stop object only plays the hit sound.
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
        // The half-second delay runs in scaled time, so a pause with timeScale 0 holds back the
        // win panel.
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
    /// Counter is lowered by 1 first, then checked after 0.5 s. At exactly 0 an interstitial plays
    /// and Counter becomes 4. So, counting only these decrements, the fourth game over after that
    /// shows the next ad.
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
    /// The level after this one is unlocked through the REFF object's Level_Select_menu only when
    /// no win was saved yet. The flag is then set to 1 and Level_1.4 loads, so later wins skip the
    /// unlock.
    /// </summary>
    public void GoLevel4()
    {

        if (GAMEWIN3 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }


        PlayerPrefs.SetInt("GAMEWIN3", 1);
        SceneManager.LoadScene("Level_1.4");

    }

    public void GoLevel_Select()
    {
        // timeScale is set back to 1 because GamePause sets it to 0.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_1.3");
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // At 0, physics and scaled-time coroutines stay frozen until GameContinue or a scene
        // change sets timeScale back to 1.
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
