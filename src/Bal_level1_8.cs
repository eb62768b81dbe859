/*
 * Runs one ball level. The ball's trigger counts stars, and the fourth disables the fall collider,
 * zeroes joystick movement and plays the win display. A fall into the lower trigger shows game
 * over and decrements the ad manager's counter. Start hides the end-of-round panels and finds the
 * joysticks and ad manager by tag for the trigger handler to use. The continue button always shows
 * an interstitial, then unlocks the next level on a first win and loads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bal_level1_8 : MonoBehaviour
{
    public GameObject Pause_btn;
    public AudioSource AsGame_over;
    public AudioSource Rolling_Ball;
    public AudioSource Ballhit;
    public AudioSource ASWin;
    public AudioSource Ding;
    /// <summary>
    /// Copy of the saved "GAMEWIN8" flag. PlayerPrefs.GetInt gives 0 when the key was never set, so
    /// 0 means not completed before.
    /// </summary>
    public static int GAMEWIN8 = 0;

    /// <summary>
    /// Overwritten in Start by the components on the "R_joy_tag" and "L_joy_tag" objects, whatever
    /// the Inspector holds.
    /// </summary>
    public R_joystick Rjoy;
    public Joystick Ljoy;
    public GameObject Pause_menu;

    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject btn4;

    /// <summary>
    /// Its collider is disabled on a win so the ball cannot reach the game-over trigger afterwards.
    /// </summary>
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

    /// <summary>
    /// Source of the Counter used by GameoverAdRunning. The value is kept on the ad manager, not on
    /// this script.
    /// </summary>
    private Ad_aip_manager admanager_ref;


    void Start()
    {

        ad_ref = GameObject.FindGameObjectWithTag("Ad_Manager");

        admanager_ref = ad_ref.GetComponent<Ad_aip_manager>();

        GAMEWIN8 = PlayerPrefs.GetInt("GAMEWIN8");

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

        if (other.gameObject.tag == "Star")
        {

            Star_label_ui.Play("Scrore_star_anim");
            StarCounter++;
            StarCountLable.text = StarCounter.ToString() + "/4";
            Ding.Play();
            Destroy(other.gameObject);
            // Because each counted star is destroyed, this is true exactly once per attempt, when
            // the label reads "4/4".
            if (StarCounter == 4)
            {

                Down_collider.GetComponent<Collider>().enabled = false;

                btn1.SetActive(false);
                btn2.SetActive(false);
                btn3.SetActive(false);
                btn4.SetActive(false);

                Rjoy.R_Upmove = 0;
                Ljoy.L_Upmove = 0;
                // String-based StartCoroutine finds the method by name, so renaming a coroutine
                // breaks it without a compile error.
                StartCoroutine("Level_win");
            }
        }
        if (other.gameObject.tag == "Down_collider_tag")
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            btn3.SetActive(false);
            btn4.SetActive(false);

            Rjoy.R_Upmove = 0;
            Ljoy.L_Upmove = 0;
            StartCoroutine("Game_Over");
            StartCoroutine("GameoverAdRunning");



        }

        if (other.gameObject.tag == "Sound_Collider")
        {
            Rolling_Ball.Play();

        }

    }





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
    /// Pause_btn is hidden before the 0.5 s delay so the player cannot pause during the win
    /// sequence.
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
    /// Example: Counter 1 becomes 0, and after 0.5 s the interstitial shows and Counter returns to
    /// 4, so four more decrements pass before the next ad. Only exactly 0 triggers it.
    /// </summary>
    IEnumerator GameoverAdRunning()
    {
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


    public void GoLevel9()
    {

        // This ad is shown on every press, apart from the fall counter, before the unlock check
        // and scene load.
        Ad_aip_manager.Instance.ShowInterstitialAd();

        // GAMEWIN8 still has the value loaded in Start, so NextLevelUnlock runs only on the first
        // completion, and then the flag is saved as 1.
        if (GAMEWIN8 == 0)
        {
            GameObject reff = GameObject.Find("REFF");
            Level_Select_menu levelSelect = reff.GetComponent<Level_Select_menu>();
            levelSelect.NextLevelUnlock();
        }
        PlayerPrefs.SetInt("GAMEWIN8", 1);
        SceneManager.LoadScene("Level_1.9");

    }

    public void GoLevel_Select()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_Select_Menu");
    }

    /// <summary>
    /// Reloading the scene returns the stars, StarCounter and the fall collider to their scene
    /// state.
    /// </summary>
    public void RetryLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level_1.8");
    }

    public void GamePause()
    {
        Pause_menu.SetActive(true);
        // Time.timeScale is global and persists across scene loads, so GameContinue and the retry,
        // level-select and main-menu buttons set it back to 1.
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
