/*
 * Runs one ball level from trigger and collision callbacks. Stars are counted toward five, the
 * fifth ends the level as a win, and entering an object tagged Down_collider_tag ends it as a
 * loss. Both endings hide the four buttons and zero the joystick move values before a delayed UI
 * coroutine shows the result panel. Only the loss also runs GameoverAdRunning against the ad
 * manager found in Start. Start must run before any trigger, and the public handlers pause,
 * resume, retry or change scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_13 : MonoBehaviour
{
    public GameObject Pause_btn;
    /// <summary>
    /// Copy of the saved GAMEWIN33 flag; GoLevel34 calls the unlock only while it is 0, the value
    /// GetInt returns for a missing key.
    /// </summary>
    public static int GAMEWIN33;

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
        // Requires an active object tagged Ad_Manager with Ad_aip_manager; otherwise the find
        // returns null and GetComponent throws.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();


        GAMEWIN33 = PlayerPrefs.GetInt("GAMEWIN33");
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
            // For example, the fourth star shows "4/5".
            StarCountLable.text = StarCounter.ToString() + "/5";
            Ding.Play();
            Destroy(other.gameObject);
            // Equality, so the win fires once at the fifth star, assuming the count starts below
            // 5.
            if (StarCounter == 5)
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
            // Only the loss runs the ad countdown in this level.
            StartCoroutine("GameoverAdRunning");

        }
        if (other.gameObject.tag == "Sound_Collider")
        {
            Rolling_Ball.Play();
        }
    }
    /// <summary>
    /// Both stop tags play the same hit sound; other collisions are ignored.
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
        // Scaled-time wait, so the win panel stays hidden while Time.timeScale is 0.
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
    /// Decrements Counter, then after 0.5 s shows an interstitial if it is exactly 0 and sets it
    /// back to 4. A Counter already at 0 goes to -1 and keeps falling with each call here.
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

    public void GoLevel34()
    {
        if(GAMEWIN33 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        // The static field is not updated; the next Start of this script reads the saved 1.
        PlayerPrefs.SetInt("GAMEWIN33", 1);
        SceneManager.LoadScene("Level_2.14");
    }
    public void GoLevel_Select()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1.0f;
        // Time.timeScale survives scene loads, so it is reset to 1 in case the level was paused.
        SceneManager.LoadScene("Level_2.13");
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
