/*
 * Runs one ball-rolling level. The ball's trigger contacts count the stars it collects, and the
 * ninth star ends the level as a win, while touching the fall trigger ends it as a loss. Both
 * endings hide the four control buttons, zero the joystick values and hand off to timed coroutines
 * that show the matching panel with its animation and sound. A loss also lowers a counter on the
 * scene's ad manager and shows an interstitial when it reaches zero. Button handlers move to the
 * next level, the level list, a retry or the home scene, or pause the game through the global time
 * scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
public class Bal_level3_14 : MonoBehaviour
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
    

  
    /// <summary>
    /// Counts stars picked up in this scene. The win check compares it with 9 exactly, so that
    /// branch runs once, on the ninth star.
    /// </summary>
    public int StarCounter;
    public float ball_x;

    /// <summary>
    /// Copy of the saved GAMEWIN54 flag taken in Start. It is 0 until GoLevel55 has saved a win,
    /// then 1.
    /// </summary>
    public static int GAMEWIN54=0;



                                             

    public GameObject ad_ref;
    Ad_aip_manager admanager_ref;



    void Start()
    {

        // The ad manager is looked up by tag rather than taken from the Inspector, so a scene with
        // no object tagged Ad_Manager throws on the next line.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first play counts as
        // not yet won.
        GAMEWIN54= PlayerPrefs.GetInt("GAMEWIN54");

        // All end-of-level panels start hidden and only the level info shows, until a trigger
        // picks an outcome.
        Pause_menu.SetActive(false);

        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);

        levelinfo.SetActive(true);

        // Finding the joysticks by tag replaces any Inspector assignment; the win and loss
        // branches below write R_Upmove and L_Upmove on these.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();


    }

   
    void OnTriggerEnter(Collider other)
    {
        // The tags are tested in separate ifs, but an object has a single tag, so one contact
        // enters at most one branch.
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter ++;
            StarCountLable.text = StarCounter.ToString()+"/9"; 
            Ding.Play(); 
            Destroy(other.gameObject);

            // The fall trigger's collider is switched off first so the ball cannot also set off a
            // game over after winning. The controls are then frozen.
            if (StarCounter==9)
            {
                Down_collider.GetComponent<Collider>().enabled = false;

                btn1.SetActive(false);btn2.SetActive(false);
                btn3.SetActive(false);btn4.SetActive(false);
                Rjoy.R_Upmove = 0; Ljoy.L_Upmove = 0;

              
                // The coroutine is started by name, so this string must match the Level_win
                // method.
                StartCoroutine("Level_win");

            }
        }  

        // A fall freezes the controls the same way a win does, then runs the game-over display and
        // the ad countdown side by side.
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);btn2.SetActive(false);
            btn3.SetActive(false);btn4.SetActive(false);
            Rjoy.R_Upmove = 0; Ljoy.L_Upmove = 0;

            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");


        }


        if (other.gameObject.tag == "Sound_Collider")
        {
            Rolling_Ball.Play();
        }
        
    }
    /// <summary>
    /// Either stop-tagged object plays the same hit sound; any other collision is silent.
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


    /// <summary>
    /// Hides the pause button at once, then waits half a second of scaled time before showing the
    /// win panel, label animation and sound.
    /// </summary>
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

    /// <summary>
    /// Shows the game-over screen after 0.2 seconds, then hides both joystick objects.
    /// </summary>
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
    /// The ad manager's Counter drops right away and is checked after 0.5 seconds. For example,
    /// with Counter at 1 it becomes 0, an interstitial shows and Counter resets to 4, so the next
    /// ad comes on the fourth loss after that.
    /// </summary>
    IEnumerator GameoverAdRunning()
    {
       
        admanager_ref.Counter -= 1;
         yield return new WaitForSeconds(0.5f);
        print("Admanager counter is :" + admanager_ref.Counter);   
        if (admanager_ref.Counter==0)
        {
            Ad_aip_manager.Instance.ShowInterstitialAd();
            admanager_ref.Counter = 4;  
            print("Admanager counter is :" + admanager_ref.Counter);
        }
    }




    /// <summary>
    /// Shows an interstitial, and on a first win only unlocks the next level through the
    /// Level_Select_menu on the object named REFF. It then saves the flag as 1 so that replays skip
    /// the unlock.
    /// </summary>
    public void GoLevel55()
    {
       
        Ad_aip_manager.Instance.ShowInterstitialAd();
        if (GAMEWIN54==0)
        {
            GameObject reff;
            reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect;
            levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }

        PlayerPrefs.SetInt("GAMEWIN54", 1);
        SceneManager.LoadScene("Level_3.15");
    }

    /// <summary>
    /// Time.timeScale is global and persists across scene loads, so it is reset to 1 in case the
    /// pause menu left it at 0.
    /// </summary>
    public void GoLevel_Select()
    {
         
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    /// <summary>
    /// Reloading the scene restores every field to its scene value, including StarCounter.
    /// </summary>
    public void RetryLevel()
    {
       
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_3.14");
    }

    /// <summary>
    /// A time scale of 0 halts physics and scaled-time waits until GameContinue sets it back to 1.
    /// </summary>
    public void GamePause()
    {
        
        Pause_menu.SetActive(true);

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
