/*
 * Runs one ball level: it counts the stars the ball touches, wins the level at the eighth star,
 * loses it when the ball enters the down collider, and handles the pause, retry, level-select,
 * home and next-level buttons. Start hides every result panel and finds the joysticks and the ad
 * manager by tag. The trigger callback then drives the sounds and both end states. Each end state
 * hides the pause button and reveals its panel after a short coroutine delay, and a loss also
 * steps a shared ad counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Bal_level1_17 : MonoBehaviour
{

    /// <summary>
    /// Saved win flag for this level. PlayerPrefs.GetInt returns 0 for a missing key, so a level
    /// that was never won reads 0.
    /// </summary>
    public static  int GAMEWIN17=0;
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
    public int StarCounter;
    public float ball_x;

    public GameObject ad_ref;

   private Ad_aip_manager admanager_ref;

    // Start is called before the first frame update
    void Start()
    {
        // If no object has the Ad_Manager tag, ad_ref is null and the GetComponent call throws.
        ad_ref=GameObject.FindGameObjectWithTag("Ad_Manager");
       admanager_ref=ad_ref.GetComponent<Ad_aip_manager>();
        GAMEWIN17= PlayerPrefs.GetInt("GAMEWIN17");
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // Any joysticks assigned in the Inspector are replaced by the ones found by tag.
        Rjoy=GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy=GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }

    void OnTriggerEnter(Collider other)
    {
        // The tag checks are separate ifs rather than else-ifs, so every trigger is tested against
        // all three tags.
        if(other.gameObject.tag=="Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            StarCountLable.text=StarCounter.ToString()+"/8";
            Ding.Play();
            Destroy(other.gameObject);
            // Fires when the count equals 8. For example, the eighth star moves the label from 7/8
            // to 8/8 and starts Level_win.
            if(StarCounter==8)
            {
                // With the down collider turned off, a fall after the win cannot also start
                // Game_Over.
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
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the panel waits until play
        // resumes.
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
        // Every loss lowers the shared counter by one. If it reads exactly 0 after the half-second
        // wait, an interstitial is shown and the counter is reset to 4. For example, a counter of
        // 2 gives no ad on the first loss (1) and an ad on the second (0), after which four more
        // losses are needed.
        admanager_ref.Counter=admanager_ref.Counter-1;
        yield return new WaitForSeconds(0.5f);
        print("Admanager counter is :" +admanager_ref.Counter);
        if(admanager_ref.Counter==0)
        {
            Ad_aip_manager.Instance.ShowInterstitialAd();
            admanager_ref.Counter=4;
            print("Admanager counter is :" +admanager_ref.Counter);
            
        }
        
    }

    public void GoLevel18()
    {
        // An interstitial is requested on every call, before the unlock check runs.
        Ad_aip_manager.Instance.ShowInterstitialAd();
        // Only the first win unlocks the next level. The flag written below makes the next Start
        // load 1 and skip this branch.
        if(GAMEWIN17==0)
        {
            GameObject reff;
        // Needs an object named "REFF" with Level_Select_menu, otherwise reff is null and
        // GetComponent throws.
        reff= GameObject.Find("REFF");
        Level_Select_menu levelSelect;
        levelSelect = reff.GetComponent<Level_Select_menu>();
        levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN17", 1);
        SceneManager.LoadScene("Level_1.18");
    }
    public void GoLevel_Select()
    {
        // Time.timeScale keeps its value across scene loads, so it is set back to 1 here in case
        // the pause menu stopped time.
        Time.timeScale=1;
        SceneManager.LoadScene("Level_Select_Menu");
    }
    public void RetryLevel()
    {
        Time.timeScale=1;
        SceneManager.LoadScene("Level_1.17");
    }
    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // A time scale of 0 freezes physics and scaled-time waits until GameContinue restores it
        // to 1.
        Time.timeScale=0;
    }
    public void GameContinue()
    {
        Pause_menu.SetActive(false);
        Time.timeScale=1;
    }
    public void GoMainMenu()
    {
        Time.timeScale=1;
        SceneManager.LoadScene("Home");
    }

}
