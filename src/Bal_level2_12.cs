/*
 * Runs one ball level from trigger and collision callbacks. Stars are counted toward seven, the
 * seventh ends the level as a win, and an object tagged Down_collider_tag ends it as a loss. Both
 * endings hide the four buttons and zero the joystick move values, then start a delayed UI
 * coroutine. The loss alone also starts GameoverAdRunning, which counts down on the ad manager
 * fetched in Start. Start must run before any trigger for those references to exist, and the
 * public handlers pause, resume, retry or change scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_12 : MonoBehaviour
{
    public GameObject Pause_btn;
    /// <summary>
    /// Saved win flag read in Start; while it is 0, which is also GetInt's result for a missing
    /// key, GoLevel33 calls the unlock.
    /// </summary>
    public static int GAMEWIN32;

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


        GAMEWIN32 = PlayerPrefs.GetInt("GAMEWIN32");
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // The found components replace any joysticks set in the Inspector; both tags must be on
        // active objects.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            // For example, the second star shows "2/7".
            StarCountLable.text = StarCounter.ToString() + "/7";
            Ding.Play();
            Destroy(other.gameObject);
            // Equality test, so the win runs once at exactly 7, provided the count starts below 7.
            if (StarCounter == 7)
            {
                // Switching this collider off stops its trigger events once the level is won.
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
            // Game_Over and the ad countdown run side by side; neither waits for the other.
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
        // Decrements first and checks after a 0.5 s scaled wait: at exactly 0 an interstitial
        // shows and Counter is refilled to 4. For example, 1 to 0 shows the ad, and 2 to 1 does
        // nothing.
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

    public void GoLevel33()
    {
        // Only the first clear calls NextLevelUnlock on the object named REFF; the saved flag then
        // stays 1.
        if(GAMEWIN32 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN32", 1);
        SceneManager.LoadScene("Level_2.13");
    }
    public void GoLevel_Select()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1.0f;
        // Time.timeScale is reset first, since it survives scene loads and the pause menu may have
        // set it to 0.
        SceneManager.LoadScene("Level_2.12");
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Freezes physics and scaled-time coroutines until GameContinue or a scene handler
        // restores 1.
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
