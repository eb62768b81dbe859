/*
 * Runs one ball level in which the player collects four stars. Trigger contacts with tagged
 * objects count stars, end the level in a win or a game over, and play sounds. Start loads the
 * saved win flag, hides the menus, and finds the ad manager and both joysticks by tag. Both end
 * paths hide the control buttons, zero the joysticks' up-move values and start delayed coroutines
 * that show the end menus. Game over also lowers a shared ad counter. Public button handlers pause
 * and resume through Time.timeScale, load scenes, and record the first win in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class Bal_level1_4 : MonoBehaviour
{
    [SerializeField]
    public GameObject Pause_btn;

    [SerializeField]
    public AudioSource AsGame_over;

    [SerializeField]
    public AudioSource Rolling_Ball, Ballhit, ASWin, Ding;


    [SerializeField]
    public R_joystick Rjoy;

    [SerializeField]
    public Joystick Ljoy;

    [SerializeField]
    public GameObject Pause_menu, btn1, btn2, btn3, btn4, Down_collider;


    [SerializeField]
    public Text StarCountLable;

    [SerializeField]
    public Animator Star_label_ui, Win_menu_Anim,GameOverMenu,GameOverlabel,GameWinLabel;

    [SerializeField]
    public GameObject Win_Pannel,GameWinLabel_obj, levelinfo,Game_over_menu,Ljoystic,Rjoystic;



    public int StarCounter;
    public float ball_x;
    /// <summary>
    /// Static flag loaded from PlayerPrefs in Start, where a missing key reads as 0. A value of 0
    /// means the level was never won, so GoLevel5 unlocks the next level only on the first win.
    /// </summary>
    public static int GAMEWIN4 = 0;


    public GameObject ad_ref;

    private Ad_aip_manager admanager_ref;

    //.............................Start Funcation...............................
    private void Start()
    {
        // The scene must contain an object tagged Ad_Manager, because FindGameObjectWithTag
        // returns null when none exists and the GetComponent call on the next line would then
        // throw.
        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");
        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();
        GAMEWIN4 = PlayerPrefs.GetInt("GAMEWIN4");
        Pause_menu.SetActive(false);
        Win_Pannel.SetActive(false);
        GameWinLabel_obj.SetActive(false);
        Game_over_menu.SetActive(false);
        levelinfo.SetActive(true);
        // These tag lookups replace any joystick references assigned in the Inspector.
        Rjoy = GameObject.FindGameObjectWithTag("R_joy_tag").GetComponent<R_joystick>();
        Ljoy = GameObject.FindGameObjectWithTag("L_joy_tag").GetComponent<Joystick>();
    }
    //.............................Start Funcation ends...........................
    private void OnTriggerEnter(Collider other)
    {

       
        // .......................collider with star/crown..................
        if (other.gameObject.tag == "Star")
        {
            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            // The label shows the count out of four, so the third star displays "3/4".
            StarCountLable.text = StarCounter.ToString() + "/4";
            Ding.Play();
            // Destroying the star means its trigger cannot fire again, so each star is counted
            // once.
            Destroy(other.gameObject);

            if (StarCounter == 4)
            {
                // Turning off the fall collider stops a ball that drops after the fourth star from
                // also starting the game-over path.
                Down_collider.GetComponent<Collider>().enabled = false;
                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);

                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;
                // The coroutine is started by its string name, so renaming Level_win would break
                // this call without a compile error.
                StartCoroutine("Level_win");
            }
        }
        // ......................finsh collider with star/crown..................

        //.........................Game_over collider..........................

        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);
       
            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            // Both coroutines run side by side: the game-over menu appears after 0.2 seconds and
            // the ad check runs after 0.5 seconds.
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");
        }
        //..........................Game_over Collider ends..........................

        // .......................sound colider............................
        if (other.gameObject.tag == "Sound_Collider")
        {

            Rolling_Ball.Play();
        }

        // .......................sound colider ends............................
    }
    //  ..........................Ball_hit sound..............................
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
    // ..........................Ball_hit sound ends..............................

    //  ...........................Level_win function..............................
    IEnumerator Level_win()
    {
        Pause_btn.SetActive(false);

        // The pause button is hidden before this half-second wait, so the game cannot be paused
        // while the win panel is pending.
        yield return new WaitForSeconds(0.5f);
        GameWinLabel_obj.SetActive(true);
        Win_Pannel.SetActive(true);
        Win_menu_Anim.SetBool("Win_pannel_anim", true);
        GameWinLabel.Play("Level_Win_text_Anim");
        ASWin.Play();
    }
    //  ...........................Level_win function ends..............................
    //  ...........................Game_Over function ..............................
    IEnumerator Game_Over()
    {
        Pause_btn.SetActive(false);
        // WaitForSeconds uses scaled time, so this wait stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(0.2f);
        AsGame_over.Play();
        Game_over_menu.SetActive(true);
        GameOverlabel.SetBool("Gameover_labelanim", true);
        GameOverMenu.SetBool("Game_over_menu", true);
        Ljoystic.SetActive(false);
        Rjoystic.SetActive(false);
    }
    //  ...........................Game_Over function ends..............................

        IEnumerator GameoverAdRunning()
    {
        // The counter lives on the shared ad manager and counts down one step per game over.
        // Starting from 4, the fourth game over brings it to 0, which shows an interstitial and
        // resets it to 4.
        admanager_ref.Counter = (admanager_ref.Counter) - 1;
        yield return new WaitForSeconds(0.5f);
        print("Admanager counter is :" + admanager_ref.Counter);
        if (admanager_ref.Counter == 0)
        {
            Ad_aip_manager.Instance.ShowInterstitialAd();
            admanager_ref.Counter = 4;
            print("Admanager counter is :" + admanager_ref.Counter);
        }
      
    }
    //...............................Go_Next Level.................................

    public void GoLevel5()
    {

        // The interstitial is shown on every press, before the unlock check.
        Ad_aip_manager.Instance.ShowInterstitialAd();
        if (GAMEWIN4 == 0)
        {
            // The unlock needs an object named REFF with a Level_Select_menu component in the
            // loaded scenes.
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        // The flag is written after the check above. The static field itself is not changed here,
        // but the next Start reloads it from PlayerPrefs.
        PlayerPrefs.SetInt("GAMEWIN4", 1);

        SceneManager.LoadScene("Level_1.5");
    }
    //............................Go_Next Level ends.................................

    //...................Go_lave_Select..............

    public void GoLevel_Select()
    {
        // Time.timeScale is not reset when a scene loads, so it is set back to 1 here in case the
        // game was paused.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_Select_Menu");
    }
    //...................Go_lave_Select ends..............

    //...................Level_Restart..............

    public void RetryLevel()
    {

        Time.timeScale = 1f;
        SceneManager.LoadScene("Level_1.4");
    }
    //...................Level_Restart ends..............

    // ........................Game_Pause.................  

    public void GamePause()
    {

        Pause_menu.SetActive(true);
        // A time scale of 0 freezes physics and any scaled-time waits until GameContinue restores
        // it to 1.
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



    // ......................Game_Pause ends.................  

}
