/*
 * Runs one ball level: six "Star" triggers win it, and the "Down_collider_tag" trigger ends the
 * run. Start hides the menus and locates the ad manager and joysticks by tag. On the sixth star or
 * on a fall, the trigger handler hides btn1–btn4, zeroes the joysticks' upward fields and starts
 * the matching coroutine by name. Both the win and the fall start GameoverAdRunning, so either
 * outcome counts the ad manager's Counter down toward an interstitial. Button handlers pause,
 * resume, retry or leave, and GoLevel14 shows an ad, then saves the clear under "GAMEWIN13".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bal_level1_13 : MonoBehaviour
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
     /// Stars gathered this run; the win path starts when it equals 6.
     /// </summary>
     public int StarCounter;

     /// <summary>
     /// Shared static copy of the saved "GAMEWIN13" flag, reloaded in Start; 0 means the clear has
     /// not been recorded.
     /// </summary>
     static public int GAMEWIN13=0;

     public float ball_x;


    //Ad Manager
    [SerializeField]
    
    public GameObject ad_ref;           //Get Ad Manager's preference

    /// <summary>
    /// Assigned in Start; GameoverAdRunning reads and changes its Counter after wins and falls
    /// alike.
    /// </summary>
    Ad_aip_manager admanager_ref;



    // Start is called before the first frame update
    void Start()
    {
       // Overrides the Inspector value; the GetComponent call below throws if no active object has
       // this tag.
       ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");        //Find ad manager in level scene
       admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

       // A key that was never saved reads as 0, meaning not cleared.
       GAMEWIN13 = PlayerPrefs.GetInt("GAMEWIN13");
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
       GameWinLabel_obj.SetActive(false);
       Game_over_menu.SetActive(false);
       levelinfo.SetActive(true);

       // Joystick references are taken from tagged objects, not the Inspector.
       Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
       Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }


   /// <summary>
   /// The tags checked are distinct, so at most one branch runs per entry.
   /// </summary>
   private void OnTriggerEnter(Collider other) {
       if(other.gameObject.tag == "Star")
       {
           Star_label_ui.Play("Scrore_star_anim");
           StarCounter += 1;
           StarCountLable.text = StarCounter.ToString() + "/6";
           Ding.Play();
           // Destroying the star prevents it from being counted on a later entry.
           Destroy(other.gameObject);
            // Example: the fifth star leaves "5/6"; the sixth shows "6/6" and goes through this
            // block.
            if (StarCounter == 6)
            {
                // Disabling the fall trigger stops a drop after the win from also starting
                // Game_Over.
                Down_collider.GetComponent<Collider>().enabled=false;

                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);

                Rjoy.R_Upmove=0;
                Ljoy.L_Upmove=0; 
                StartCoroutine("Level_win");
                // Unlike a plain win, this lowers the ad Counter too, so a win can trigger an
                // interstitial.
                StartCoroutine("GameoverAdRunning");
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
        // The pause button is hidden before the wait, since timeScale 0 would stop WaitForSeconds
        // from finishing.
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
        // The decrement is immediate and the check comes after 0.5 s. Example: Counter 1 becomes
        // 0, an ad shows and Counter is reset to 4, so unless something else changes it, every
        // fourth win or fall here shows one.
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
/// An interstitial is shown on every call. The next level is unlocked only while GAMEWIN13 is 0,
/// and the saved 1 keeps replays from unlocking again.
/// </summary>
public void GoLevel14()
{
    Ad_aip_manager.Instance.ShowInterstitialAd();

    if(GAMEWIN13==0)
    {
        // Requires an active object named exactly "REFF" with a Level_Select_menu component.
        GameObject reff = GameObject.Find("REFF");
        Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
        levelSelect.NextLevelUnlock();

    }
    PlayerPrefs.SetInt("GAMEWIN13",1);
    SceneManager.LoadScene("Level_1.14");
}

public void GoLevel_Select()
    {
        
         // timeScale is global across scenes, so it is reset in case the level was paused.
         Time.timeScale = 1.0f;
         SceneManager.LoadScene("Level_Select_Menu");
    }

    public void RetryLevel()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Level_1.13");
    }

    public void GamePause()
    {
        
       Pause_menu.SetActive(true);
       // Zero stops physics and scaled-time waits until GameContinue sets 1 again.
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
