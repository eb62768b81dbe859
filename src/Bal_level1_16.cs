/*
 * Drives one ball level from the ball's own contacts. Star triggers fill an "n/8" counter, and the
 * eighth star starts the win sequence. A fall trigger starts the game-over sequence and the
 * ad-pacing countdown. Sound triggers and stop colliders play audio. Start hides the menus and
 * finds the joystick and ad manager objects by tag, and every contact handler depends on those
 * references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Bal_level1_16 : MonoBehaviour
{

    /// <summary>
    /// Copy of the "GAMEWIN16" preference. It stays 0 until GoLevel17 has run once, because GetInt
    /// yields 0 when the key is absent.
    /// </summary>
    public static int GAMEWIN16=0;

    public GameObject Pause_btn;

    public AudioSource AsGame_over, Rolling_Ball, Ballhit, ASWin,Ding;

    public R_joystick Rjoy;
    public Joystick Ljoy;

    public GameObject Pause_menu, btn1, btn2, btn3, btn4,Down_collider;
    public Text StarCountLable;
    public Animator Star_label_ui;

    public Animator Win_menu_Anim;
    public GameObject Win_Pannel;
    public GameObject GameWinLabel_obj;
    public GameObject levelinfo;

    // game over

    public GameObject Game_over_menu;
    public Animator GameOverMenu, GameOverlabel,GameWinLabel;

    public GameObject Ljoystic, Rjoystic;

    public int StarCounter;
    public float ball_x;

    public GameObject  ad_ref;
    Ad_aip_manager admanager_ref;
    void Start()
    {
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        // The rest of the script uses admanager_ref without null checks, so an object tagged
        // "Ad_Manager" must exist in the scene.
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

        GAMEWIN16 = PlayerPrefs.GetInt("GAMEWIN16");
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
        if(other.gameObject.tag=="Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter=StarCounter+1;
            StarCountLable.text=StarCounter.ToString()+"/8"; 
            Ding.Play();
           // Destroying the star removes its trigger, so the same star cannot be counted twice.
           Destroy(other.gameObject);
          if(StarCounter==8)
          {
              // Disabling the fall collider before the win sequence keeps a later fall from
              // starting game over on a won level.
              Down_collider.GetComponent<Collider>().enabled=false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                Rjoy.R_Upmove=0;
                Ljoy.L_Upmove=0;

              StartCoroutine("Level_win");  
          } 
        }

        if(other.gameObject.tag=="Down_collider_tag")
        {
               btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);

                Rjoy.R_Upmove=0;
                Ljoy.L_Upmove=0;
            // Started by name, so renaming Game_Over or GameoverAdRunning breaks these calls only
            // at run time.
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");            
        }

        if(other.gameObject.tag=="Sound_Collider")
        {
           Rolling_Ball.Play();
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag=="R_Stop_tag")
        {
            Ballhit.Play();
        }

        if(other.gameObject.tag=="L_Stop_tag")
        {
            Ballhit.Play();
        }
    }

    IEnumerator Level_win()
    {       
        Pause_btn.SetActive(false);
        // This 0.5 s wait is measured in scaled time, so the win panel appears only while
        // timeScale is above 0.
        yield return new WaitForSeconds(0.5f);
        GameWinLabel_obj.SetActive(true);
        Win_Pannel.SetActive(true);
        Win_menu_Anim.SetBool("Win_pannel_anim",true);
        GameWinLabel.Play("Level_Win_text_Anim");
        ASWin.Play();
    }


    // Game over 
    IEnumerator Game_Over()
    {
        Pause_btn.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        AsGame_over.Play();

        Game_over_menu.SetActive(true);
        GameOverlabel.SetBool("Gameover_labelanim",true);
        GameOverMenu.SetBool("Game_over_menu",true);
        Ljoystic.SetActive(false);
        Rjoystic.SetActive(false);

        
        
    }

    IEnumerator GameoverAdRunning()
    {
         admanager_ref.Counter=admanager_ref.Counter-1;
      
         yield return new WaitForSeconds(0.5f);
         print("Admanager counter is :"+admanager_ref.Counter);
         // The counter was lowered before the wait. When it reaches 0, an ad is shown and the
         // counter is reset to 4, spacing ads four game overs apart.
         if(admanager_ref.Counter==0)
         {
             Ad_aip_manager.Instance.ShowInterstitialAd(); 
             admanager_ref.Counter=4; 
             print("Admanager counter is :"+admanager_ref.Counter);
         }
        
    }
    

    public void GoLevel17()
    {
        // The next level is unlocked only on the first clear, and the flag is saved as 1
        // regardless.
        if(GAMEWIN16==0)
        {
            GameObject reff=GameObject.Find("REFF");
            Level_Select_menu levelSelect=reff.GetComponent<Level_Select_menu>();
             levelSelect.NextLevelUnlock();
        }
                  PlayerPrefs.SetInt("GAMEWIN16",1);
                 SceneManager.LoadScene("Level_1.17");
    }

    public void GoLevel_Select()
    {
        // Pausing leaves timeScale at 0 across scene loads, so each exit first restores normal
        // speed.
        Time.timeScale=1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale=1f;
        SceneManager.LoadScene("Level_1.16");
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Pairs with GameContinue, which hides the menu and sets the scale back to 1.
        Time.timeScale=0f;
    }

    public void GameContinue()
    {
        Pause_menu.SetActive(false);
        Time.timeScale=1f;
    }


     public void GoMainMenu()
    {
        
        Time.timeScale=1f;
        SceneManager.LoadScene("Home");
    }

}
