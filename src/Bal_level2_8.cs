/*
 * Runs one ball level with a target of 11 stars. Star triggers raise a counter, and reaching 11
 * starts the win sequence; touching the down collider starts both the game-over coroutine and the
 * ad countdown. Either outcome hides btn1 to btn4 and zeroes R_Upmove and L_Upmove first, so play
 * stops before a delayed coroutine opens the result panel. Start finds the joysticks and ad
 * manager by tag and must run before any contact is handled. Button methods pause, resume, retry
 * or leave the level, and advancing saves a win flag so the next-level unlock fires once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_8 : MonoBehaviour
{
    public GameObject Pause_btn;
    /// <summary>
    /// Saved win flag for this level, loaded in Start. It is 0 until the first advance and also 0
    /// when PlayerPrefs has no such key.
    /// </summary>
    public static int GAMEWIN28=0;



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
    /// <summary>
    /// Count of stars taken this run. The win check needs it to land exactly on 11.
    /// </summary>
    public int StarCounter;
    public float ball_x;

    public GameObject ad_ref;
    Ad_aip_manager admanager_ref;

    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

        GAMEWIN28 = PlayerPrefs.GetInt("GAMEWIN28");
        Pause_menu.SetActive(false);
       
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);

        Game_over_menu.SetActive(false);


        levelinfo.SetActive(true);

        // Both tagged objects must be present, or the null result makes GetComponent fail.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            StarCountLable.text = StarCounter.ToString() + "/11";
            Ding.Play();
            // Removing the star after counting means one star cannot add twice.
            Destroy(other.gameObject);

            if(StarCounter == 11)
            {
                // With the down collider off, a ball that drops after winning cannot also trigger
                // the game-over path.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false); btn2.SetActive(false); btn3.SetActive(false); btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;

                // Started by method name, so the string must match the coroutine name exactly.
                StartCoroutine("Level_win");

            }

        }
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false); btn2.SetActive(false); btn3.SetActive(false); btn4.SetActive(false);
           
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");
        }
        if(other.gameObject.tag == "Sound_Collider")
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
        // The delay uses scaled time and stalls while the game is paused.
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

    IEnumerator GameoverAdRunning()
    {
        // Shares its countdown with the ad manager. Example: Counter 2 drops to 1 and nothing is
        // shown; on the next game over it drops to 0, an interstitial plays after 0.5 s, and the
        // counter resets to 4.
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
    public void GoLevel29()
    {
        // Advancing to Level_2.9 always asks for an interstitial first, independent of the
        // game-over countdown.
        Ad_aip_manager.Instance.ShowInterstitialAd();
        // The unlock happens only while the flag is still 0, and the flag is saved as 1 only
        // afterwards, so repeat wins skip it. Needs an object named REFF with Level_Select_menu.
        if(GAMEWIN28 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN28", 1);
        SceneManager.LoadScene("Level_2.9");
    }

    public void GoLevel_Select()
    {
        // The time scale persists across scene loads, so it is reset in case the pause menu is
        // open.
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");
    }
    public void RetryLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_2.8");
    }
    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Stops physics and scaled waits until GameContinue restores a scale of 1.
        Time.timeScale = 0;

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
