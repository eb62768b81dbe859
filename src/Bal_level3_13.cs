/*
 * Runs a ball level that is won by collecting 9 stars and lost by falling onto the bottom trigger.
 * Start loads the "GAMEWIN53" flag, finds the ad manager and both joysticks by tag, and hides the
 * menus. OnTriggerEnter counts stars until the ninth starts Level_win, and on a fall it starts
 * Game_Over and GameoverAdRunning together. The public methods are button handlers; GoLevel54
 * unlocks the next level on the first win and then loads "Level_3.14".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Bal_level3_13 : MonoBehaviour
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
    //for win menu
    public Animator Win_menu_Anim;
    public GameObject Win_Pannel;
    public GameObject GameWinLabel_obj;
    //level name
    public GameObject levelinfo;
    //for game over menu
    public GameObject Game_over_menu;
    public Animator GameOverMenu;
    public Animator GameOverlabel;
    public Animator GameWinLabel;
    //for the joystick
    public GameObject Ljoystic;
    public GameObject Rjoystic;
    //for the counting the stars
    public int StarCounter;
    /// <summary>
    /// Static copy of the saved "GAMEWIN53" flag; 0, which is also what GetInt returns when the key
    /// is missing, means this level has not been won before.
    /// </summary>
    public static int GAMEWIN53 = 0;

    public float ball_x;


    public GameObject ad_ref;
    private Ad_aip_manager admanager_ref;



    // Use this for initialization
    private void Start()
    {


        // Throws if no object tagged "Ad_Manager" that has an Ad_aip_manager component exists in
        // the scene.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

        GAMEWIN53 = PlayerPrefs.GetInt("GAMEWIN53");



        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);

        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);

        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            // For example, the fourth star shows "4/9".
            StarCountLable.text = StarCounter + "/" + "9";
            Ding.Play();
            Destroy(other.gameObject);
            // The win fires only when the count equals 9. The bottom collider is disabled first so
            // that a fall after winning cannot start the game-over path as well.
            if (StarCounter == 9)
            {
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);
                // Stops both joysticks' movement values so the ball is no longer driven after the
                // win.
                Rjoy.R_Upmove = 0.0f;
                Ljoy.L_Upmove = 0.0f;
                StartCoroutine("Level_win");

                
            }
        }
        // A loss freezes the same buttons and joystick values, then starts the delayed menu and
        // the ad countdown.
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);
            Rjoy.R_Upmove = 0.0f;
            Ljoy.L_Upmove = 0.0f;
           
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");
            
        }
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

    IEnumerator Level_win()
    {
        Pause_btn.SetActive(false);
        // Scaled-time delay: if the game is paused at this point, the win panel waits until it is
        // resumed.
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
        // Each loss lowers the counter shared through the ad manager. When the counter reaches 0
        // after the half-second wait, an interstitial is shown and the counter is set back to 4,
        // giving one ad per four losses.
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

    public void GoLevel54()
    {
        // Only the first win calls NextLevelUnlock, which relies on a scene object named "REFF".
        // Later wins see the saved 1 and skip it.
        if (GAMEWIN53 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN53", 1);
        SceneManager.LoadScene("Level_3.14");
        
    }

    public void GoLevel_Select()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }
    public void RetryLevel()
    {
       // Restores normal time before reloading, because a pause would otherwise carry over into
       // the restarted level.
       Time.timeScale = 1f;
       SceneManager.LoadScene("Level_3.13"); 
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Freezes physics and scaled coroutines until GameContinue sets the scale back to 1.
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
