/*
 * Runs one ball level: the ball must collect six "Star" triggers, and the "Down_collider_tag"
 * trigger ends the run as a loss. Start hides the menus, then finds the ad manager and joysticks
 * by tag. The trigger handler keeps the star count, and on a win or a fall it hides btn1–btn4,
 * zeroes the joysticks' upward fields and starts the win or game-over coroutine by name. A fall
 * also lowers the ad manager's Counter, which shows an interstitial when it reaches 0. Button
 * handlers pause, resume, retry or leave, and GoLevel13 saves the clear under "GAMEWIN12".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bal_level1_12 : MonoBehaviour
{
    

    [SerializeField]
    public GameObject Pause_btn;

     [SerializeField]
    public AudioSource AsGame_over;
    [SerializeField]
     public AudioSource Rolling_Ball;
     [SerializeField]
     public AudioSource Ballhit;
     [SerializeField]
     public AudioSource ASWin;
     [SerializeField]
     public AudioSource Ding;

     [SerializeField]
     public R_joystick Rjoy;
     [SerializeField]
     public Joystick Ljoy;

     [SerializeField]
     public GameObject Pause_menu;

     [SerializeField]
     public GameObject btn1;

     [SerializeField]
     public GameObject btn2;

     [SerializeField]
     public GameObject btn3;

     [SerializeField]
     public GameObject btn4;

     [SerializeField]
     public GameObject Down_collider;

     [SerializeField]
     public Text StarCountLable;

     [SerializeField]
     public Animator Star_label_ui;

     [SerializeField]
     public Animator Win_menu_Anim;

      [SerializeField]
      public GameObject Win_Pannel;

      [SerializeField]
      public GameObject GameWinLabel_obj;

      [SerializeField]
      public GameObject levelinfo;

      [SerializeField]
      public GameObject Game_over_menu;

      [SerializeField]
      public Animator GameOverMenu;

      [SerializeField]
      public Animator GameOverlabel;

      [SerializeField]
      public Animator GameWinLabel;

     [SerializeField]
     public GameObject Ljoystic;

     [SerializeField]
     public GameObject Rjoystic;

     /// <summary>
     /// Count of stars taken this run; 6 completes the level.
     /// </summary>
     public int StarCounter;

     /// <summary>
     /// Static cache of the saved "GAMEWIN12" flag, shared by all instances and reloaded in Start;
     /// 0 means not yet recorded as cleared.
     /// </summary>
     static public int GAMEWIN12=0;

     public float ball_x;



    //Ad Manager
    [SerializeField]
    
    public GameObject ad_ref;           //Get Ad Manager's preference

    /// <summary>
    /// Found in Start from the "Ad_Manager" tag; its Counter is changed by GameoverAdRunning.
    /// </summary>
    Ad_aip_manager admanager_ref;




    // Start is called before the first frame update
    void Start()
    {
        // Replaces the Inspector value; if no active object has this tag, the next line throws.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");        //Find ad manager in level scene
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();          // Get the preference of Ad_aip_manager script

        // PlayerPrefs.GetInt gives 0 for an unsaved key, so a first play reads as not cleared.
        GAMEWIN12 = PlayerPrefs.GetInt("GAMEWIN12");
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
       GameWinLabel_obj.SetActive(false);
       Game_over_menu.SetActive(false);
       levelinfo.SetActive(true);

       // Both joystick components are found by tag here, replacing the serialized fields.
       Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
       Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }



   /// <summary>
   /// Each if tests a different tag, so only one branch can run for a given trigger entry.
   /// </summary>
   private void OnTriggerEnter(Collider other) {
       if(other.gameObject.tag == "Star")
       {
           Star_label_ui.Play("Scrore_star_anim");
           StarCounter += 1;
           StarCountLable.text = StarCounter.ToString() + "/6";
           Ding.Play();
           // The collected star is removed so that it cannot be counted again.
           Destroy(other.gameObject);
            // Example: after the fifth star the label reads "5/6"; the sixth gives "6/6" and ends
            // the level as a win.
            if (StarCounter == 6)
            {
                // The fall trigger is turned off so a drop after winning does not also start
                // Game_Over.
                Down_collider.GetComponent<Collider>().enabled=false;

                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false); 

                

                Rjoy.R_Upmove=0;
                Ljoy.L_Upmove=0;

                // StartCoroutine by string needs the exact method name; a rename fails only when
                // this line runs.
                StartCoroutine("Level_win");
            }

       }
       

       if(other.gameObject.tag =="Down_collider_tag")
       {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);

            Rjoy.R_Upmove=0;
            Ljoy.L_Upmove=0; 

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
       if(other.gameObject.tag == "R_Stop_tag")
       {
           Ballhit.Play();
       }

       if(other.gameObject.tag == "L_Stop_tag")
       {
           Ballhit.Play();
       }

   }


   IEnumerator Level_win()
   {
        // Hiding the pause button before the wait keeps timeScale from reaching 0, which would
        // stall WaitForSeconds.
        Pause_btn.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GameWinLabel_obj.SetActive(true);
        Win_Pannel.SetActive(true);
        Win_menu_Anim.SetBool("Win_pannel_anim",true);
        GameWinLabel.Play("Level_Win_text_Anim");
        ASWin.Play();
   }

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
        // The Counter is lowered at once and checked 0.5 s later. Example: from 1 it drops to 0,
        // the ad shows and Counter is set to 4, so with no other changes every fourth fall shows
        // an ad.
        admanager_ref.Counter-=1;
        yield return new WaitForSeconds(0.5f);
        print("Admanager counter is :" + admanager_ref.Counter);
        if(admanager_ref.Counter == 0)
        {
            Ad_aip_manager.Instance.ShowInterstitialAd();
            admanager_ref.Counter=4;
            print("Admanager counter is :" + admanager_ref.Counter);

        }
   }






/// <summary>
/// No ad here. NextLevelUnlock runs only while GAMEWIN12 is 0, and the saved 1 keeps later clears
/// from unlocking again.
/// </summary>
public void GoLevel13()
{
    if(GAMEWIN12==0)
    {
        // Needs an active object named exactly "REFF" that carries Level_Select_menu, or these
        // calls throw.
        GameObject reff = GameObject.Find("REFF");
        Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
        levelSelect.NextLevelUnlock();

    }
    PlayerPrefs.SetInt("GAMEWIN12",1);
    SceneManager.LoadScene("Level_1.13");
}

public void GoLevel_Select()
    {
        
         // timeScale persists across scene loads, so it is set back to 1 before leaving a possibly
         // paused level.
         Time.timeScale = 1.0f;
         SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_1.12");
    }

    public void GamePause()
    {
        
       Pause_menu.SetActive(true);
       // Physics and scaled-time waits stop until GameContinue sets timeScale back to 1.
       Time.timeScale = 0.0f;
    }

    public void GameContinue()
    {
       Pause_menu.SetActive(false);
       Time.timeScale = 1.0f;
    }

     public void GoMainMenu()
    {
        
         Time.timeScale = 1.0f;
         SceneManager.LoadScene("Home");
    }
}
