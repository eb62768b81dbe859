/*
 * Runs one ball level. Star triggers count toward a goal of 6, and the sixth star freezes input
 * and schedules the win screen. Entering the down trigger freezes input, schedules the game-over
 * screen and, in parallel, steps the shared ad counter. Start must run first, because it fills the
 * ad manager and joystick references that later handlers use and loads the saved win flag that
 * GoLevel24 checks. The button methods load scenes or pause by setting Time.timeScale, which also
 * drives the WaitForSeconds delays in the coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_3 : MonoBehaviour
{

    public GameObject Pause_btn;
    public AudioSource AsGame_over, Rolling_Ball, Ballhit, ASWin, Ding;


    public R_joystick Rjoy;
    public Joystick Ljoy;
    public GameObject Pause_menu;
    public GameObject btn1, btn2, btn3, btn4;
    public GameObject Down_collider;
    public Text StarCountLable;
    public Animator Star_label_ui;
    public Animator Win_menu_Anim;
    public GameObject Win_Pannel, GameWinLabel_obj, levelinfo;
    public GameObject Game_over_menu;
    public Animator GameOverMenu, GameOverlabel, GameWinLabel;
    public GameObject Ljoystic, Rjoystic;
    /// <summary>
    /// Static copy of the saved "GAMEWIN23" flag. It is 0 until this level is first won, and 1 once
    /// GoLevel24 saves it.
    /// </summary>
    public static int GAMEWIN23 = 0;
    public int StarCounter;
    public float ball_x;

    public GameObject ad_ref;
    Ad_aip_manager admanager_ref;

    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

        // A key that was never set reads back as 0 from PlayerPrefs.GetInt.
        GAMEWIN23 = PlayerPrefs.GetInt("GAMEWIN23");

        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // These tag lookups replace any references assigned in the Inspector.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            // The star is destroyed just below, so it counts once; three stars show "3/6".
            StarCounter++;
            StarCountLable.text = StarCounter.ToString() + "/6";
            Ding.Play();
            Destroy(other.gameObject);

            // Checked right after the increment, so the win path begins only on the sixth star and
            // only once.
            if (StarCounter == 6)
            {
                // Turning this collider off stops its trigger events while the ball keeps rolling
                // after the win.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;

                // Started by name, so renaming the coroutine breaks this call only at run time.
                StartCoroutine("Level_win");
            }
        }


        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;

            // Both coroutines are launched in the same frame and run side by side.
            StartCoroutine("Game_Over");
        StartCoroutine("GameoverAdRunning");

        }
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


    /// <summary>
    /// Hides the pause button first so the game cannot be paused during the half-second wait, then
    /// shows and animates the win panel and label.
    /// </summary>
    IEnumerator Level_win()
    {
        Pause_btn.SetActive(false);
        // This wait uses scaled time, so it does not finish while Time.timeScale is 0.
        yield return new WaitForSeconds(0.5f);
        GameWinLabel_obj.SetActive(true);
        Win_Pannel.SetActive(true);
        Win_menu_Anim.SetBool("Win_pannel_anim", true);

        GameWinLabel.Play("Level_Win_text_Anim");
        ASWin.Play();
    }


    /// <summary>
    /// After 0.2 seconds of scaled time, plays the sound, shows and animates the game-over menu and
    /// hides both joystick objects.
    /// </summary>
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
    /// Decrements the ad manager's shared Counter, and half a second later shows an interstitial
    /// and resets the Counter to 4 if it has reached 0. Beginning at 4, the fourth game over brings
    /// the Counter to 0 and triggers the ad.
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
    /// NextLevelUnlock runs only on the first win, since the flag stays 0 until this method stores
    /// 1. The next scene loads in every case.
    /// </summary>
    public void GoLevel24()
    {
        if (GAMEWIN23 == 0)
        {
            // GameObject.Find looks for an active object named "REFF".
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock(); // script name and function to call
        }
        PlayerPrefs.SetInt("GAMEWIN23", 1);
        SceneManager.LoadScene("Level_2.4");
    }
    public void GoLevel_Select()
    {
        // Time.timeScale survives scene loads, so it is reset to 1 in case the game was paused.
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");
    }
    public void RetryLevel()
    {      
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_2.3");
    }
    /// <summary>
    /// Setting the scale to 0 also stalls the coroutine delays until GameContinue restores 1.
    /// </summary>
    public void GamePause()
    {
        Pause_menu.SetActive(true);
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
