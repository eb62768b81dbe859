/*
 * Runs one ball-rolling level whose goal is eight stars. Each star trigger the ball touches adds
 * to the count, and the eighth star wins, while the fall trigger loses. Both outcomes hide the
 * four control buttons, zero the joystick values and start timed coroutines that show the matching
 * panel, animation and sound. On a loss the ad manager's counter is lowered, and an interstitial
 * appears when it reaches zero. Handlers load the next level, the level list, a retry or the home
 * scene, and pause or resume via the global time scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
public class Bal_level3_17 : MonoBehaviour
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
    /// Stars collected in this scene. The win check compares it with 8 exactly, so the win branch
    /// runs once, on the eighth star.
    /// </summary>
    public int StarCounter;
    public float ball_x;

    /// <summary>
    /// Saved GAMEWIN57 flag as read in Start. It stays 0 until GoLevel58 stores a win, and is 1
    /// after.
    /// </summary>
    public static int GAMEWIN57=0;


                    

    public GameObject ad_ref;
    Ad_aip_manager admanager_ref;



    void Start()
    {
         
        // The manager is located by tag; with no object tagged Ad_Manager, the GetComponent call
        // below throws.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

        // A never-saved key returns 0, so the level counts as unwon on first play.
        GAMEWIN57= PlayerPrefs.GetInt("GAMEWIN57");

        // All ending panels start hidden with the level info visible, until a trigger decides the
        // outcome.
        Pause_menu.SetActive(false);

        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);

        levelinfo.SetActive(true);

        // The tag lookups override any Inspector references; the win and loss paths below write
        // R_Upmove and L_Upmove on these.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();


    }

   
    void OnTriggerEnter(Collider other)
    {
        // The checks are independent ifs, but with one tag per object a contact takes at most one
        // branch.
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter ++;
            StarCountLable.text = StarCounter.ToString()+"/8"; 
            Ding.Play(); 
            Destroy(other.gameObject);

            // At eight stars the fall trigger's collider is switched off first so a won level
            // cannot also end in a game over. The controls are then frozen.
            if (StarCounter==8)
            {
                Down_collider.GetComponent<Collider>().enabled = false;

                btn1.SetActive(false);btn2.SetActive(false);
                btn3.SetActive(false);btn4.SetActive(false);
                Rjoy.R_Upmove = 0; Ljoy.L_Upmove = 0;

              
                // Started by name, so the string must match the Level_win coroutine.
                StartCoroutine("Level_win");

            }
        }  

        // Falling freezes the controls the same way as winning, then launches the game-over
        // display and the ad countdown together.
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
    /// Both stop tags produce the same hit sound; other collisions produce none.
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
    /// The pause button is hidden immediately, and half a second of scaled time later the win
    /// panel, label animation and sound appear.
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
    /// Waits 0.2 seconds, shows the game-over menu with its animations, then hides both joystick
    /// objects.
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
    /// The counter is decremented before the 0.5 second wait and compared after it. For example, 1
    /// drops to 0, an interstitial is shown and the counter goes back to 4, so the next ad follows
    /// four more losses.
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
    /// Shows an interstitial, and only on a first win unlocks the next level through the
    /// Level_Select_menu on the object named REFF. It then stores 1 so that replays skip the
    /// unlock, and opens Level_3.18.
    /// </summary>
    public void GoLevel58()
    {
       
        Ad_aip_manager.Instance.ShowInterstitialAd();
        if (GAMEWIN57==0)
        {
            GameObject reff;
            reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect;
            levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }

        PlayerPrefs.SetInt("GAMEWIN57", 1);
        SceneManager.LoadScene("Level_3.18");
    }

    /// <summary>
    /// Time.timeScale persists across scene loads, so it is reset to 1 in case the pause menu left
    /// the game frozen.
    /// </summary>
    public void GoLevel_Select()
    {
         
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    /// <summary>
    /// Reloading this scene returns every field, including StarCounter, to its scene value.
    /// </summary>
    public void RetryLevel()
    {
       
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_3.17");
    }

    /// <summary>
    /// With the time scale at 0, physics and scaled waits stop until GameContinue sets it back to
    /// 1.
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
