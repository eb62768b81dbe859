/*
 * Runs one ball level: the ball wins after touching 10 star triggers, loses on entering the bottom
 * trigger, and plays sounds at walls and sound zones. Start hides the pause, win and game-over
 * panels and looks up the tagged ad manager and joysticks that the trigger handler later uses. A
 * win or a loss hides the four buttons, zeroes both joysticks' upward movement, and then starts a
 * timed coroutine that shows the matching panel. The button handlers change scenes, and the
 * next-level handler calls NextLevelUnlock only until the win flag is saved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Bal_level3_3 : MonoBehaviour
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
    /// Static, so every instance of this class shares it; Start fills it from PlayerPrefs and
    /// GoLevel44 reads it.
    /// </summary>
    public static int GAMEWIN43 = 0;
    // Start is called before the first frame update
    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a level that has never
        // been won reads as 0.
        GAMEWIN43 = PlayerPrefs.GetInt("GAMEWIN43");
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
            // The label and this check both use the total of 10, so changing the number of stars
            // means changing both. The exact match fires only on the 10th star.
            if (StarCounter == 10)
            {
                // Turns off the collider on Down_collider so it raises no more trigger events once
                // the level is won.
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
            // Both coroutines start at once: the panel appears after 0.2 s and the ad check runs
            // after 0.5 s. They are started by name, so renaming either method breaks the call
            // with no compiler error.
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");

        }
        if (other.gameObject.tag == "Sound_Collider")
        {
            Rolling_Ball.Play();
        }

    }
    /// <summary>
    /// These are solid collisions, not triggers, so the hit sound plays when the ball strikes
    /// either stop-tagged object.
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
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the win panel stays
        // hidden.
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
        // Counter sits on the ad manager object, not here. For example, at 1 it drops to 0, the
        // check after the wait shows an interstitial and sets it to 4, so the next ad needs four
        // more game overs unless other code changes it.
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
    public void GoLevel44()
    {
        // Only the first win calls NextLevelUnlock. After that the saved flag is 1 and the button
        // just loads the next scene.
        if (GAMEWIN43 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();

        }
        PlayerPrefs.SetInt("GAMEWIN43", 1);

        SceneManager.LoadScene("Level_3.4");

    }
    public void GoLevel_Select()
    {

        // Time.timeScale is global and survives a scene load, so it is set back to 1 in case the
        // player left from the pause menu.
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");

    }
    public void RetryLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_3.3");

    }
    public void GamePause()
    {

        Pause_menu.SetActive(true);
        // A time scale of 0 also freezes physics and the scaled waits in the coroutines until
        // GameContinue sets it to 1.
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
