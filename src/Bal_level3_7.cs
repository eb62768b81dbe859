/*
 * Runs one ball level with 10 stars: star triggers count toward a win, the bottom trigger ends the
 * run, and walls and sound zones play sounds. Start hides the pause, win and game-over panels and
 * finds the tagged ad manager and joysticks that the trigger handler later uses. A win or a loss
 * hides the four buttons, zeroes both joysticks' upward movement, then starts a timed coroutine
 * that shows its panel. The button handlers change scenes, and the next-level handler shows an
 * interstitial and calls NextLevelUnlock only before the win flag is saved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Bal_level3_7 : MonoBehaviour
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
    /// Static and shared by all instances of this class; loaded from PlayerPrefs in Start and read
    /// by GoLevel48.
    /// </summary>
    public static int GAMEWIN47 = 0;
    // Start is called before the first frame update
    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();
        // A missing key reads as 0, which means the level has not been won yet.
        GAMEWIN47 = PlayerPrefs.GetInt("GAMEWIN47");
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
            StarCountLable.text = StarCounter.ToString() + "/10";
            Ding.Play();
            Destroy(other.gameObject);
            // The label text and this check both use 10, so they must change together. The exact
            // match fires only on the 10th star.
            if (StarCounter == 10)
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
            // The panel shows after 0.2 s and the ad check runs after 0.5 s, both at once. The
            // coroutines are started by string name, so renaming a method gives no compiler error.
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
        // The wait runs on scaled time, so a time scale of 0 holds back the win panel.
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
        // Decrements the ad manager's shared counter before waiting. For example, 1 becomes 0, the
        // check shows an interstitial and resets it to 4, so four more game overs pass before the
        // next ad unless other code changes it.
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
    public void GoLevel48()
    {
        // Shows an interstitial on every press, apart from the game-over counter and before the
        // unlock check and the scene load.
        Ad_aip_manager.Instance.ShowInterstitialAd();
        // NextLevelUnlock runs only on the first win, because afterwards the flag is saved as 1.
        if (GAMEWIN47 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();

        }
        PlayerPrefs.SetInt("GAMEWIN47", 1);

        SceneManager.LoadScene("Level_3.8");

    }
    public void GoLevel_Select()
    {

        // Time.timeScale is global and persists across loads, so it is reset to 1 in case the game
        // was paused.
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");

    }
    public void RetryLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_3.7");

    }
    public void GamePause()
    {

        Pause_menu.SetActive(true);
        // A scale of 0 freezes physics and the scaled waits until GameContinue restores 1.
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
