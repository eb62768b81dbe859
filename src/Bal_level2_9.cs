/*
 * Runs one ball level where 9 stars must be collected. The trigger handler counts stars, starts
 * the win coroutine when the count hits 9, and on touching the down collider starts the game-over
 * coroutine and the ad countdown together. Both outcomes hide btn1 to btn4 and zero R_Upmove and
 * L_Upmove before a delayed panel appears. The joystick and ad manager references come from tag
 * lookups in Start, which must run before any collision. The public methods serve the UI buttons,
 * and advancing to the next level records the win in PlayerPrefs so the unlock is applied once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bal_level2_9 : MonoBehaviour
{
    public GameObject Pause_btn;
    /// <summary>
    /// Win flag for this level, taken from PlayerPrefs in Start. It is 0 before the first advance,
    /// which is also the default for a missing key.
    /// </summary>
    public static int GAMEWIN29=0;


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
    /// <summary>
    /// Stars gathered in this run. The equality test against 9 relies on it going up by one at a
    /// time.
    /// </summary>
    public int StarCounter;
    public float ball_x;

    public GameObject ad_ref;
    Ad_aip_manager admanager_ref;

    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

        GAMEWIN29 = PlayerPrefs.GetInt("GAMEWIN29");
        Pause_menu.SetActive(false);
       
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);

        Game_over_menu.SetActive(false);


        levelinfo.SetActive(true);

        // A missing tagged object makes the lookup return null, and the GetComponent call then
        // fails.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            StarCountLable.text = StarCounter.ToString() + "/9";
            Ding.Play();
            // The star is destroyed so that it counts only once.
            Destroy(other.gameObject);

            if(StarCounter == 9)
            {
                // Disabling the down collider keeps a post-win fall from starting Game_Over as
                // well.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false); btn2.SetActive(false); btn3.SetActive(false); btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;

                // The coroutine is named as a string, so a rename of Level_win goes unnoticed
                // until runtime.
                StartCoroutine("Level_win");

            }

        }
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false); btn2.SetActive(false); btn3.SetActive(false); btn4.SetActive(false);
           
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");
        }
        if(other.gameObject.tag == "Sound_Collider")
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
        // Scaled-time wait: it does not finish while Time.timeScale is 0.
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
        // Decrements the ad manager's Counter; the ad fires only when it equals 0, then the
        // counter becomes 4. Example: Counter 4 gives 3, 2, 1 over three game overs and 0 on the
        // fourth, which shows the ad.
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
        // Only the first win unlocks the next level, since the flag is tested before being set to
        // 1 below. It relies on an object named REFF carrying Level_Select_menu.
        if(GAMEWIN29 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN29", 1);
        SceneManager.LoadScene("Level_2.10");
    }

    public void GoLevel_Select()
    {
        // Time.timeScale survives loading a new scene, so it is set back to 1 here.
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");
    }
    public void RetryLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_2.9");
    }
    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Physics and scaled waits stay frozen until GameContinue puts the scale back to 1.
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
