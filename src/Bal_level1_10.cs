/*
 * Runs one ball level: the ball picks up six "Star" triggers to win, loses when it enters the
 * "Down_collider_tag" trigger, and plays sounds on other tagged contacts. Start hides the menus
 * and finds the ad manager and both joysticks by tag. On the sixth star or on a fall, the trigger
 * handler hides btn1–btn4, zeroes the joysticks' upward fields and starts the win or game-over
 * coroutine by name. A fall also counts down the ad manager's Counter toward an interstitial.
 * Button handlers pause, resume, retry or leave, and GoLevel11 records the clear under the
 * PlayerPrefs key "GAMEWIN10".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bal_level1_10 : MonoBehaviour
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
     /// Stars collected this run; it starts at 0 unless set in the Inspector, and reaching 6 wins
     /// the level.
     /// </summary>
     public int StarCounter;

     /// <summary>
     /// Static copy of the saved "GAMEWIN10" flag, shared by every instance and reloaded in Start;
     /// 0 means the clear has not been recorded yet.
     /// </summary>
     static public int GAMEWIN10=0;

     public float ball_x;



    //Ad Manager
    [SerializeField]
    
    public GameObject ad_ref;           //Get Ad Manager's preference


    /// <summary>
    /// Filled in Start from the object tagged "Ad_Manager"; GameoverAdRunning reads and changes its
    /// Counter.
    /// </summary>
    Ad_aip_manager admanager_ref;
    // Start is called before the first frame update
    void Start()
    {
        // This replaces any Inspector value of ad_ref; if no active object has the tag, the next
        // line throws.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");        //Find ad manager in level scene
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();          // Get the preference of Ad_aip_manager script

        // GetInt returns 0 for a key that was never saved, so a first play reads as not cleared.
        GAMEWIN10 = PlayerPrefs.GetInt("GAMEWIN10");
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
       GameWinLabel_obj.SetActive(false);
       Game_over_menu.SetActive(false);
       levelinfo.SetActive(true);

       
       // Both joysticks are looked up by tag, which overrides any references set in the Inspector.
       Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
       Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();

       
    }


   /// <summary>
   /// The tag checks are separate ifs, but an object has one tag, so at most one branch runs per
   /// trigger entry.
   /// </summary>
   private void OnTriggerEnter(Collider other) {
       if(other.gameObject.tag == "Star")
       {
           Star_label_ui.Play("Scrore_star_anim");
           StarCounter += 1;
           StarCountLable.text = StarCounter.ToString() + "/6";
           Ding.Play();
           // Removing the star means the ball cannot enter its trigger again and count it twice.
           Destroy(other.gameObject);
            // Example: the fifth star shows "5/6" and stops here; the sixth shows "6/6" and starts
            // the win.
            if (StarCounter == 6)
            {
                // Turning off the fall trigger keeps the game-over branch below from firing if the
                // ball drops after winning.
                Down_collider.GetComponent<Collider>().enabled=false;

                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false); 
                Rjoy.R_Upmove=0;
                Ljoy.L_Upmove=0; 
                // Coroutines started by string must match the method name exactly; renaming the
                // method breaks this only at run time.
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
        // The pause button goes first so the level cannot be paused during the delay, since
        // WaitForSeconds uses scaled time and stalls while timeScale is 0.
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
        // The decrement happens at once and the check 0.5 s later. Example: Counter 1 becomes 0,
        // the ad shows and Counter resets to 4, so if nothing else changes it, every fourth fall
        // shows an ad.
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
/// An interstitial is shown on every call. NextLevelUnlock runs only while GAMEWIN10 is 0, and the
/// flag is then saved as 1, so later clears do not unlock again.
/// </summary>
public void GoLevel11()
{
    
    Ad_aip_manager.Instance.ShowInterstitialAd();

    if(GAMEWIN10==0)
    {
        // This needs an active object named exactly "REFF" that has a Level_Select_menu component,
        // or the lines below throw.
        GameObject reff = GameObject.Find("REFF");
        Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
        levelSelect.NextLevelUnlock();

    }
    
    PlayerPrefs.SetInt("GAMEWIN10",1);
    SceneManager.LoadScene("Level_1.11");
}


public void GoLevel_Select()
    {
        
         // Time.timeScale is global and carries across scene loads, so it is reset here in case
         // the level was left paused.
         Time.timeScale = 1.0f;
         SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_1.10");
    }

    public void GamePause()
    {
        
       Pause_menu.SetActive(true);
       // A timeScale of 0 stops physics and scaled-time waits until GameContinue sets it back to
       // 1.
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
