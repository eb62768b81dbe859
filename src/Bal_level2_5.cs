/*
 * Runs one ball level that is won by collecting 5 stars. Start hides the menus, reads the saved
 * win flag and finds the ad manager and both joysticks by tag. Trigger contacts drive play: stars
 * count toward the win, the lower trigger ends the run and a sound zone starts the rolling sound.
 * The win and game-over coroutines then show their panels, and the public button handlers pause,
 * resume, retry or load other scenes. Game overs also count down a counter on the ad manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_5 : MonoBehaviour
{
    public GameObject Pause_btn;
    public AudioSource AsGame_over, Rolling_Ball, Ballhit, ASWin, Ding;
    public R_joystick Rjoy;
    public Joystick Ljoy;

    public GameObject Pause_menu, btn1, btn2, btn3, btn4;
    public GameObject Down_collider;
    public Text StarCountLable;
    public Animator Star_label_ui, Win_menu_Anim;
    public GameObject Win_Pannel, GameWinLabel_obj;
    public GameObject levelinfo;
    public GameObject Game_over_menu;
    public Animator GameOverMenu, GameOverlabel, GameWinLabel;
    public GameObject Ljoystic, Rjoystic;
    public int StarCounter;
    public float ball_x;
    /// <summary>
    /// Saved first-win flag for this level, where 1 means the level has already been won once.
    /// </summary>
    public static int GAMEWIN25 = 0;
    public GameObject ad_ref;
    private Ad_aip_manager admanager_ref;

    // Start is called before the first frame update
    void Start()
    {
        ad_ref=GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref=ad_ref.GetComponent<Ad_aip_manager>();
        // PlayerPrefs.GetInt returns 0 when the key has never been saved, so a first play reads 0.
        GAMEWIN25 = PlayerPrefs.GetInt("GAMEWIN25");
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // The joysticks are looked up by tag here, which overrides any reference assigned in the
        // inspector.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Star")
        {

            // Each star raises the count and updates the label, for example from "2/5" to "3/5".
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter += 1;
            StarCountLable.text = StarCounter.ToString() + "/5";
            Ding.Play();
            // Destroying the star keeps the same star from being counted twice.
            Destroy(other.gameObject);

            if (StarCounter == 5)
            {
                // Turning off the lower trigger after the fifth star means a later fall can no
                // longer start the game-over path.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;
                // StartCoroutine with a string finds the method by name, so renaming Level_win
                // without changing this string stops the win sequence.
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
            // Both coroutines start together, so the ad counter drops once on every fall.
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


    IEnumerator Level_win()
    {
        Pause_btn.SetActive(false);
        // WaitForSeconds uses scaled time, so the delay stalls while Time.timeScale is 0.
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
        // The counter is decremented before the wait and then reset to 4 when it reaches 0.
        // Starting from 1, this fall shows an interstitial, and after that one is shown on every
        // fourth game over.
        admanager_ref.Counter=admanager_ref.Counter-1;
        yield return new WaitForSeconds(0.5f);
        print("Admanager counter is :"+admanager_ref.Counter);
        if(admanager_ref.Counter==0)
        {
            Ad_aip_manager.Instance.ShowInterstitialAd();
            admanager_ref.Counter=4;
            print("Admanager counter is :"+admanager_ref.Counter);
        }
    }

    public void GoLevel26()
    {
        Ad_aip_manager.Instance.ShowInterstitialAd();
        // GAMEWIN25 was read in Start, so the unlock runs only the first time this level is won.
        // After that the saved 1 skips it.
        if (GAMEWIN25 == 0)
        {

            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN25", 1);
        SceneManager.LoadScene("Level_2.6");
    }
    public void GoLevel_Select()
    {
        // Time.timeScale is global and stays the same across scene loads, so it is reset to 1 here
        // in case the game was paused.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_2.5");
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // A timeScale of 0 freezes physics and scaled-time coroutines until GameContinue sets it
        // back to 1.
        Time.timeScale = 0;
    }
    public void GameContinue()
    {
        Pause_menu.SetActive(false);
        Time.timeScale = 1f;
    }

    public void GoMainMenu()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Home");
    }

}
