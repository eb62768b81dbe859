/*
 * Runs one ball level from trigger and collision callbacks. Collected stars are counted toward
 * ten, reaching ten ends the level as a win, and entering an object tagged Down_collider_tag ends
 * it as a loss. Both endings hide the four buttons and zero the joystick move values before
 * starting a delayed UI coroutine. Only the loss also starts GameoverAdRunning, which counts down
 * a value on the ad manager found in Start. Start must run first to fill the ad manager and
 * joystick references, and the public handlers pause, resume, retry or change scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_10 : MonoBehaviour
{
    public GameObject Pause_btn;
    /// <summary>
    /// Saved win flag for this level, read in Start; PlayerPrefs.GetInt gives 0 for a missing key,
    /// so a level never cleared reads as 0.
    /// </summary>
    public static int GAMEWIN30;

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
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();


        GAMEWIN30 = PlayerPrefs.GetInt("GAMEWIN30");
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // These lookups overwrite any joysticks assigned in the Inspector.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            // For example, the seventh star shows "7/10".
            StarCountLable.text = StarCounter.ToString() + "/10";
            Ding.Play();
            Destroy(other.gameObject);
            // Exact equality, so the win runs once, on the tenth star, if the counter starts below
            // 10.
            if (StarCounter == 10)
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

        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            StartCoroutine("Game_Over");
            // Only the loss path runs the ad countdown in this level.
            StartCoroutine("GameoverAdRunning");

        }
        // Checked independently of the branches above, so an object with this tag only plays the
        // rolling sound.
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
        // Counter drops by one, and after a 0.5 s scaled-time wait an interstitial shows only when
        // it equals 0, after which it is refilled to 4; from 2 it becomes 1 and nothing shows.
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

    public void GoLevel30()
    {
        // The unlock call runs only on the first clear; later clears skip it because the flag is
        // saved as 1 below.
        if(GAMEWIN30 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        // The static field keeps the value read in Start; the next Start of this script reads the
        // saved 1.
        PlayerPrefs.SetInt("GAMEWIN30", 1);
        SceneManager.LoadScene("Level_2.11");
    }
    public void GoLevel_Select()
    {
        // Time.timeScale survives scene loads, so it is reset to 1 here in case the game was
        // paused.
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_2.10");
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
