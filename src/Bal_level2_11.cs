/*
 * Runs one ball level from trigger and collision callbacks. Stars are counted toward eight, the
 * eighth ends the level as a win, and entering an object tagged Down_collider_tag ends it as a
 * loss. Each ending hides the four buttons, zeroes the joystick move values and starts a delayed
 * UI coroutine, but only the loss also starts GameoverAdRunning. Separately from that countdown,
 * the next-level handler shows an interstitial directly each time it runs. Start has to run first
 * because it finds the ad manager and the joysticks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_11 : MonoBehaviour
{
    public GameObject Pause_btn;
    public static int GAMEWIN31;

    public AudioSource AsGame_over;
    public AudioSource Rolling_Ball;
    public AudioSource Ballhit;
    public AudioSource ASWin;
    public AudioSource Ding;
    public R_joystick Rjoy;
    public Joystick Ljoy;
    public GameObject Pause_menu;
    public GameObject btn1, btn2, btn3, btn4;
    public GameObject Down_collider;
    public Text StarCountLable;
    /// <summary>
    /// Checked with == 8, so the win branch runs once as long as the count starts below 8.
    /// </summary>
    public int StarCounter;
    public Animator Star_label_ui;
    public Animator Win_menu_Anim;
    public GameObject Win_Pannel;
    public GameObject GameWinLabel_obj;
    public GameObject levelinfo;
    public GameObject Game_over_menu;
    public Animator GameOverMenu;
    public Animator GameOverlabel;
    public Animator GameWinLabel;
    public GameObject Ljoystic, Rjoystic;
    public float ball_x;

    public GameObject ad_ref;
    Ad_aip_manager admanager_ref;

    // Use this for initialization
    void Start()
    {
        // Needs an active object tagged Ad_Manager carrying Ad_aip_manager, or the GetComponent
        // call on null throws.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();


        GAMEWIN31 = PlayerPrefs.GetInt("GAMEWIN31");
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
            // For example, after five stars the label reads "5/8".
            StarCountLable.text = StarCounter.ToString() + "/8";
            Ding.Play();
            Destroy(other.gameObject);
            if (StarCounter == 8)
            {
                // With this collider off, it raises no further trigger events after the win.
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
        // A shorter delay than the 0.5 s win delay; both use scaled time and stall while
        // Time.timeScale is 0.
        yield return new WaitForSeconds(0.2f);
        AsGame_over.Play();
        Game_over_menu.SetActive(true);
        GameOverlabel.SetBool("Gameover_labelanim", true);
        GameOverMenu.SetBool("Game_over_menu", true);
        Ljoystic.SetActive(false);
        Rjoystic.SetActive(false);

    }


    /// <summary>
    /// Counts losses toward an interstitial: Counter is decremented, and 0.5 s later an ad shows
    /// only if Counter is exactly 0, after which it is set to 4. Starting from 4, with nothing else
    /// changing it, the fourth call shows the ad.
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

    public void GoLevel31()
    {
        // Shows an interstitial on every call, independent of the Counter countdown, before the
        // unlock and the scene load.
        Ad_aip_manager.Instance.ShowInterstitialAd();
        // The unlock runs only while the saved flag is still 0, and it needs an active object
        // named REFF with Level_Select_menu.
        if (GAMEWIN31 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN31", 1);
        SceneManager.LoadScene("Level_2.12");
    }
    public void GoLevel_Select()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        // Time.timeScale is not reset by a scene load, so it is restored to 1 before reloading.
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_2.11");
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        Time.timeScale = 0.0f;
    }

    public void GameContinue()
    {
        Pause_menu.SetActive(false);
        Time.timeScale = 1.0f;
    }
    public void GoMainMenu()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Home");
    }
}
