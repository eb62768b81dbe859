/*
 * Runs one ball level with 14 stars: star triggers count toward a win, the bottom trigger ends the
 * run, and walls and sound zones play sounds. Start hides the pause, win and game-over panels and
 * looks up the tagged ad manager and joysticks used later by the trigger handler. Both a win and a
 * loss hide the four buttons, zero both joysticks' upward movement, then start a timed coroutine
 * that shows the matching panel. The button handlers change scenes, and moving on calls
 * NextLevelUnlock only while the saved win flag is still 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Bal_level3_5 : MonoBehaviour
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
    public GameObject Rjoystic;
    public int StarCounter;
    public float ball_x;
    public GameObject ad_ref;
    private Ad_aip_manager admanager_ref;
    /// <summary>
    /// Static and shared by all instances of this class; filled from PlayerPrefs in Start and
    /// checked in GoLevel46.
    /// </summary>
    public static int GAMEWIN45 = 0;
    // Start is called before the first frame update
    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();
        // A key that was never saved gives 0, which marks the level as not yet won.
        GAMEWIN45 = PlayerPrefs.GetInt("GAMEWIN45");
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
            StarCountLable.text = StarCounter.ToString() + "/14";
            Ding.Play();
            Destroy(other.gameObject);
            // The label and this check share the total of 14, so keep them in step. Because the
            // match is exact, it fires only on the 14th star.
            if (StarCounter == 14)
            {
                // Turns off the collider on Down_collider so it produces no more trigger events
                // after the win.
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
            // The two coroutines run in parallel: the panel shows after 0.2 s and the ad check
            // runs after 0.5 s. Starting them by name means a renamed method breaks with no
            // compiler error.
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
        // The wait uses scaled time, so with Time.timeScale at 0 the win panel does not appear.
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
        // The counter belongs to the ad manager object. For example, at 1 it becomes 0, the check
        // after the wait shows an interstitial and sets it to 4, so the next ad comes four game
        // overs later unless other code changes it.
        admanager_ref.Counter -= 1;
        yield return new WaitForSeconds(0.5f);
        print("Admanager counter is :" + admanager_ref.Counter);
        if (admanager_ref.Counter == 0)
        {
            Ad_aip_manager.Instance.ShowInterstitialAd();
            admanager_ref.Counter = 4;
            print("Admanager counter is :" + admanager_ref.Counter);

        }

    }
    public void GoLevel46()
    {
        // NextLevelUnlock runs only on the first win; after that the flag saved below is 1.
        if (GAMEWIN45 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();

        }
        PlayerPrefs.SetInt("GAMEWIN45", 1);

        SceneManager.LoadScene("Level_3.6");

    }
    public void GoLevel_Select()
    {

        // Time.timeScale is global across scene loads, so it is reset to 1 in case the player came
        // from the pause menu.
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");

    }
    public void RetryLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_3.5");

    }
    public void GamePause()
    {

        Pause_menu.SetActive(true);
        // A scale of 0 freezes physics and the coroutines' scaled waits until GameContinue sets it
        // to 1.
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
