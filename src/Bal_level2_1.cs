/*
 * Runs one ball level through trigger and collision callbacks. Each star entered raises a counter,
 * four stars end the level as a win, and touching an object tagged Down_collider_tag ends it as a
 * loss. Both endings hide the four buttons, zero the joystick move values and start a delayed UI
 * coroutine. Both also start GameoverAdRunning, which counts down a value on the ad manager found
 * in Start. Start must run before any trigger, since it fills the ad manager and joystick
 * references, and the remaining public handlers pause, resume, retry or change scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_1 : MonoBehaviour
{
    public GameObject Pause_btn;
    public static int GAMEWIN21;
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
    /// Compared for equality with 4, so the win fires once, on the fourth star, provided the count
    /// starts below 4.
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
        // Requires an active object tagged Ad_Manager with an Ad_aip_manager component;
        // FindGameObjectWithTag returns null otherwise, and the next line then throws.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();


        GAMEWIN21 = PlayerPrefs.GetInt("GAMEWIN21");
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
            // For example, the third star sets the label to "3/4".
            StarCountLable.text = StarCounter.ToString()+"/4";
            Ding.Play();
            Destroy(other.gameObject);
            if (StarCounter == 4)
            {
                // Turning this collider off after the win stops it raising more trigger events
                // while the ball is still moving.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;
                StartCoroutine("Level_win");
                // In this level the win path also counts toward the interstitial, the same as a
                // loss.
                StartCoroutine("GameoverAdRunning");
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
        // WaitForSeconds runs on scaled time, so with Time.timeScale at 0 the win panel waits
        // until play resumes.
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
    /// Decrements the ad manager's Counter, waits 0.5 s, and shows an interstitial only if Counter
    /// is then exactly 0, refilling it to 4. For example, 1 becomes 0, the ad shows and Counter
    /// returns to 4; 3 becomes 2 and nothing shows.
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

    public void GoLevel22()
    {
        // Unlocks the next level only on the first clear, while the saved flag is still 0; this
        // needs an active object named REFF with Level_Select_menu.
        if(GAMEWIN21 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN21", 1);
        SceneManager.LoadScene("Level_2.2");
    }
    public void GoLevel_Select()
    {
        // Time.timeScale carries over between scenes, so it is set back to 1 in case the pause
        // menu had frozen it.
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_2.1");
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // At 0, physics and scaled-time waits stop until GameContinue or a scene handler restores
        // 1.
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
