using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Bal_level3_2 : MonoBehaviour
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
    /// Stars gathered so far; public, so an Inspector value sets where counting starts, and
    /// OnTriggerEnter tests it against 10.
    /// </summary>
    public int StarCounter;

    public float ball_x;


//ads 
    public GameObject ad_ref;
    /// <summary>
    /// Looked up in Start through the Ad_Manager tag; GameoverAdRunning changes its Counter.
    /// </summary>
    Ad_aip_manager admanager_ref;



    // static int variable
    static public int GAMEWIN42 = 0;

//start

    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref= ad_ref.GetComponent<Ad_aip_manager>();


        // PlayerPrefs.GetInt yields 0 for an unsaved key, so 0 marks a level not yet won;
        // GoLevel43 relies on this to unlock only once.
        GAMEWIN42 = PlayerPrefs.GetInt("GAMEWIN42");

//levels
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // Found by tag, replacing whatever the Inspector held; both tags must exist in the scene
        // or GetComponent is called on null.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();


    }

    //level logic  
    private void OnTriggerEnter(Collider other)
    {
       
//coin detect for level win
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            // The "/10" is fixed text that must stay in step with the 10 in the check below.
            this.StarCountLable.text = StarCounter.ToString() + "/10";
            Ding.Play();
            Destroy(other.gameObject);
          
            if (StarCounter == 10)
            {
                // Fires only on the 10th star because the test is ==. Disabling the fall collider
                // stops a drop after the win from also starting game over.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;
                // Called by name, so the string must match the Level_win method exactly.
                StartCoroutine("Level_win");
            }
        }

//game over detect for level over
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            StartCoroutine("Game_Over");
            // The game-over UI and the ad counter run as two independent coroutines.
            StartCoroutine("GameoverAdRunning");

        }
       


        //sound
        if (other.gameObject.tag == "Sound_Collider")
        {
            Rolling_Ball.Play();
        }


    }

//sound on collision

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
        // Pause is hidden before the delay so it cannot be pressed meanwhile; WaitForSeconds
        // follows scaled time and would not finish at timeScale 0.
        yield return new WaitForSeconds(0.5f);
        GameWinLabel_obj.SetActive(true);
        Win_Pannel.SetActive(true);
        Win_menu_Anim.SetBool("Win_pannel_anim", true);
        GameWinLabel.Play("Level_Win_text_Anim");
        ASWin.Play();
    }


  
    IEnumerator Game_Over() {
        Pause_btn.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        AsGame_over.Play();
        Game_over_menu.SetActive(true);

        GameOverlabel.SetBool("Gameover_labelanim", true);
        GameOverMenu.SetBool("Game_over_menu", true);
        // Joysticks are hidden on game over only; after a win they remain with Upmove set to 0.
        Ljoystic.SetActive(false);
        Rjoystic.SetActive(false);
        
       
    }


//game over ad

    IEnumerator GameoverAdRunning()
    {
        // Counter sits on the ad manager, not this level. Example: at 4 a fall leaves 3, then 2
        // and 1 on later falls; the fourth fall reaches 0, shows an interstitial and puts Counter
        // back to 4. The test is an exact 0.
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
  


// next level
    public void GoLevel43()
    {
        // An interstitial is requested on each press, before the unlock and scene load.
        Ad_aip_manager.Instance.ShowInterstitialAd();

        if (GAMEWIN42 == 0)
        {
            // Requires an active REFF object with Level_Select_menu; the flag saved below prevents
            // a second unlock on later wins.
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN42", 1);
        SceneManager.LoadScene("Level_3.3");
    }
    public void GoLevel_Select()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_3.2");
    }
    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // timeScale is global and carries into later scenes, so GameContinue and the
        // retry, level-select and main-menu buttons restore it to 1.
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
