using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Bal_level3_19 : MonoBehaviour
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
    public GameObject  Rjoystic;


    /// <summary>
    /// Running star total; as a public field it can start from an Inspector value, and
    /// OnTriggerEnter compares it with 9.
    /// </summary>
    public int StarCounter;
    public float ball_x;

    // ads 
    public GameObject ad_ref;
    /// <summary>
    /// Set in Start from the Ad_Manager-tagged object; GameoverAdRunning uses its Counter.
    /// </summary>
    Ad_aip_manager admanager_ref;

    //static int variable
    static public int GAMEWIN59 =0;


    //start function
    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref= ad_ref.GetComponent<Ad_aip_manager>();

        // A missing key reads as 0, meaning this level has never been won; GoLevel60 unlocks the
        // next level only in that case.
        GAMEWIN59 = PlayerPrefs.GetInt("GAMEWIN59");

        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // Overwrites Inspector assignments; without objects tagged R_joy_tag and L_joy_tag,
        // GetComponent is called on null.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }
    // TRIGGER DETECT FUNCTION 
    private void OnTriggerEnter(Collider other)
    {
//LEVEL WIN 
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            // The "/9" is written by hand and has to agree with the 9 in the check below.
            this.StarCountLable.text = StarCounter.ToString() + "/9";
            Ding.Play();
            Destroy(other.gameObject);
            if (StarCounter == 9)
            {
                // Reached only on the exact 9th star. Turning the fall collider off stops a drop
                // after winning from also starting game over.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;

                // StartCoroutine by string depends on the method name Level_win staying unchanged.
                StartCoroutine("Level_win");

            }
        }
//GAME OVER 
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            StartCoroutine("Game_Over");
            // Game_Over and GameoverAdRunning run in parallel with separate delays.
            StartCoroutine("GameoverAdRunning");
        }
        //SOUND 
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

    // level win ui function stat_______________
    IEnumerator Level_win()
    {
        Pause_btn.SetActive(false);
        // The pause button is hidden first so the player cannot pause during the half-second;
        // WaitForSeconds uses scaled time and would stall at timeScale 0.
        yield return new WaitForSeconds(0.5f);
        GameWinLabel_obj.SetActive(true);
        Win_Pannel.SetActive(true);
        Win_menu_Anim.SetBool("Win_pannel_anim", true);
        GameWinLabel.Play("Level_Win_text_Anim");
        ASWin.Play();
    }


    //GAME OVER UI FUNCTION START____________
    IEnumerator Game_Over()
    {
        Pause_btn.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        AsGame_over.Play();
        Game_over_menu.SetActive(true);

        GameOverlabel.SetBool("Gameover_labelanim", true);
        GameOverMenu.SetBool("Game_over_menu", true);
        // Only game over hides the joystick objects; a win leaves them shown but with Upmove
        // already 0.
        Ljoystic.SetActive(false);
        Rjoystic.SetActive(false);
       


    }

    //GAME OVER AD COUNTER FUNCTION START__________
    IEnumerator GameoverAdRunning()
    {
        // The decrement happens at once and the check after the wait. Example: Counter 2 becomes 1
        // and nothing shows; on the next fall 1 becomes 0, an interstitial is shown and Counter is
        // reset to 4. Only exactly 0 triggers the ad.
        admanager_ref.Counter--;
        yield return new WaitForSeconds(0.5f);
        print("Admanager counter is :" + admanager_ref.Counter);

        if (admanager_ref.Counter == 0)
        {
            Ad_aip_manager.Instance.ShowInterstitialAd();
            admanager_ref.Counter=4;
            print("Admanager counter is :" + admanager_ref.Counter);
        }

    }
  

    public void GoLevel60()
    {
        // Every press requests an interstitial, whether or not this is the first win.
        Ad_aip_manager.Instance.ShowInterstitialAd();
        if (GAMEWIN59 == 0)
        {
            // Needs an active object named REFF with a Level_Select_menu; setting GAMEWIN59 to 1
            // below means later wins skip the unlock.
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN59", 1);
        SceneManager.LoadScene("Level_3.20");
    }
    public void GoLevel_Select()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_3.19");
    }
    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Time.timeScale stays 0 across scene loads, so GameContinue and the retry, level-select
        // and main-menu buttons set it back to 1.
        Time.timeScale = 0f;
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
