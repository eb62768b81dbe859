using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Bal_level3_20 : MonoBehaviour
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
    /// Current star total; as a public field it may start from an Inspector value, and
    /// OnTriggerEnter compares it with 11.
    /// </summary>
    public int StarCounter;
    public float ball_x;

    // ads 
    public GameObject ad_ref;
    /// <summary>
    /// Assigned in Start from the Ad_Manager-tagged object; used only by GameoverAdRunning.
    /// </summary>
    Ad_aip_manager admanager_ref;

     //static int variable
    static public int GAMEWIN60 =0;


    //start function
    void Start()
    {
        // Goes through the static Instance, so the ad is requested before ad_ref and admanager_ref
        // are looked up.
        Ad_aip_manager.Instance.ShowInterstitialAd();
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref= ad_ref.GetComponent<Ad_aip_manager>();

        // An absent key reads as 0, the never-won state that GoLevelHome checks before unlocking.
        GAMEWIN60 = PlayerPrefs.GetInt("GAMEWIN60");

        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // Tag lookups override the Inspector fields; missing tags mean GetComponent is called on
        // null.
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
            // The "/11" is literal text and must match the 11 in the win check below.
            this.StarCountLable.text = StarCounter.ToString() + "/11";
            Ding.Play();
            Destroy(other.gameObject);
            if (StarCounter == 11)
            {
                // Reached only on exactly the 11th star. The fall collider is disabled so dropping
                // after the win cannot also trigger game over.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;

                // Launched by name, so renaming Level_win silently stops the win UI.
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
            // Two coroutines run at once: one for the menu and one for the ad count.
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
        // The pause button goes first so it cannot be used during the delay; WaitForSeconds runs
        // on scaled time and would hang at timeScale 0.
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
        // The joystick objects are hidden only on game over; a win only zeroes Upmove.
        Ljoystic.SetActive(false);
        Rjoystic.SetActive(false);
       


    }

    //GAME OVER AD COUNTER FUNCTION START__________
    IEnumerator GameoverAdRunning()
    {
        // The value is lowered before the wait and tested after. Example: from 1 it becomes 0, an
        // interstitial shows and Counter is reset to 4, so four more falls are needed for the next
        // one. Only exactly 0 shows an ad.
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
  


    public void GoLevelHome()
    {
        // Unlike the other levels' next buttons, this one requests a reward-based ad rather than
        // an interstitial.
        Ad_aip_manager.Instance.ShowRewardBasedAd();
        if (GAMEWIN60 == 0)
        {
            // Needs an active REFF object with a Level_Select_menu; the GAMEWIN60 flag saved below
            // stops repeat unlocks.
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN60", 1);
        SceneManager.LoadScene("Home");
    }

    public void GoLevel_Select()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_3.20");
    }
    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Time.timeScale persists across scene loads, so GameContinue and the retry, level-select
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
