/*
 * Runs the level-select screen. On Start it reads the highest unlocked level from the PlayerPrefs
 * key levelReached (1 if never saved) and disables every button beyond it. Each PlayLevel method
 * loads one scene by name. Level scripts move progress forward by calling NextLevelUnlock, and
 * WinLevel writes its own counter to the same key. Method suffixes use the overall level number,
 * while scene names use world and position, with 20 levels per world. For example, PlayLevel3_48
 * is the 8th level of world 3 (2 × 20 + 8 = 48) and loads Level_3.8.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Level_Select_menu : MonoBehaviour
{


	/// <summary>
	/// Index x stands for level x + 1, so the array must be in level order.
	/// </summary>
	public Button[] levelButoons;

	public int levelReached;
	public int levelToUnlock = 1;

	public string nextlevel = "Level02";



	void Start ()
	{

		// The default of 1 keeps the first button usable on a fresh install.
		levelReached = PlayerPrefs.GetInt ("levelReached", 1);

		print(levelReached);

		for (int x = 0; x < levelButoons.Length; x++) {

			// Example: levelReached 3 leaves indexes 0 to 2 clickable and disables index 3 onward.
			// The loop never sets interactable back to true, so a button already disabled in the
			// Inspector stays disabled.
			if (x + 1 > levelReached)
				levelButoons [x].interactable = false;


		}




	}

	public void NextLevelUnlock ()

	{

		
		// Uses levelReached as read in Start and does not update the field. Two calls in the same
		// scene therefore write the same value, and a stale value overwrites whatever was saved
		// later.
		PlayerPrefs.SetInt ("levelReached", levelReached + 1);
		
		print("NextLevelUnlock");
		

		
	}






	public void GoHome (){
		
		SceneManager.LoadScene("HOME");
		
	}

	
	
	public void WinLevel()
	{
		
		// levelToUnlock starts from its Inspector value (1 by default), not from levelReached, and
		// the write replaces the saved progress. A first call with the default writes 2.
		levelToUnlock++;
		
		PlayerPrefs.SetInt ("levelReached", levelToUnlock);
		
		SceneManager.LoadScene("Home");
		
	}



 
	public void showRewardbasead()
	{
	    // Goes through the static Instance of Ad_aip_manager rather than through a reference held
	    // by this class.
	    Ad_aip_manager.Instance.ShowRewardBasedAd();
	}



	public void BeakitInistal (){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.puzzlegame&hl=en");

	}


	public void ZaghInistal (){
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.arcadegame&hl=en");
		
	}








	/// <summary>
	/// Each PlayLevel method loads one fixed scene and takes no input. The named scene must be in
	/// the build settings, or LoadScene fails.
	/// </summary>
	public void PlayLevel1_1 ()
	{

		SceneManager.LoadScene ("Level_1.1");

	}

	public void PlayLevel1_2 ()
	{
		
		SceneManager.LoadScene ("Level_1.2");
		
	}

	public void PlayLevel1_3 ()
	{
		
		SceneManager.LoadScene ("Level_1.3");
		
	}

	public void PlayLevel1_4 ()
	{
		
		SceneManager.LoadScene ("Level_1.4");
		
	}

	public void PlayLevel1_5 ()
	{
		
		SceneManager.LoadScene ("Level_1.5");
		
	}

	public void PlayLevel1_6 ()
	{
		
		SceneManager.LoadScene ("Level_1.6");
		
	}

	public void PlayLevel1_7 ()
	{
		
		SceneManager.LoadScene ("Level_1.7");
		
	}

	public void PlayLevel1_8 ()
	{
		
		SceneManager.LoadScene ("Level_1.8");
		
	}

	public void PlayLevel1_9 ()
	{
		
		SceneManager.LoadScene ("Level_1.9");
		
	}

	public void PlayLevel1_10 ()
	{
		
		SceneManager.LoadScene ("Level_1.10");
		
	}

	public void PlayLevel1_11 ()
	{
		
		SceneManager.LoadScene ("Level_1.11");
		
	}

	public void PlayLevel1_12 ()
	{
		
		SceneManager.LoadScene ("Level_1.12");
		
	}

	public void PlayLevel1_13 ()
	{
		
		SceneManager.LoadScene ("Level_1.13");
		
	}

	public void PlayLevel1_14 ()
	{
		
		SceneManager.LoadScene ("Level_1.14");
		
	}

	public void PlayLevel1_15 ()
	{
		
		SceneManager.LoadScene ("Level_1.15");
		
	}

	public void PlayLevel1_16 ()
	{
		
		SceneManager.LoadScene ("Level_1.16");
		
	}

	public void PlayLevel1_17 ()
	{
		
		SceneManager.LoadScene ("Level_1.17");
		
	}

	public void PlayLevel1_18 ()
	{
		
		SceneManager.LoadScene ("Level_1.18");
		
	}

	public void PlayLevel1_19 ()
	{
		
		SceneManager.LoadScene ("Level_1.19");
		
	}

	public void PlayLevel1_20 ()
	{
		
		SceneManager.LoadScene ("Level_1.20");
		
	}



	/// <summary>
	/// The suffix continues the overall count at 21, while the scene numbering restarts at
	/// Level_2.1.
	/// </summary>
	public void PlayLevel2_21 ()
	{
		
		SceneManager.LoadScene ("Level_2.1");
		
	}

	public void PlayLevel2_22 ()
	{
		
		SceneManager.LoadScene ("Level_2.2");
		
	}



	public void PlayLevel2_23 ()
	{
		
		SceneManager.LoadScene ("Level_2.3");
		
	}

	public void PlayLevel2_24 ()
	{
		
		SceneManager.LoadScene ("Level_2.4");
		
	}

	public void PlayLevel2_25 ()
	{
		
		SceneManager.LoadScene ("Level_2.5");
		
	}

	public void PlayLevel2_26 ()
	{
		
		SceneManager.LoadScene ("Level_2.6");
		
	}

	public void PlayLevel2_27 ()
	{
		
		SceneManager.LoadScene ("Level_2.7");
		
	}

	public void PlayLevel2_28 ()
	{
		
		SceneManager.LoadScene ("Level_2.8");
		
	}

	public void PlayLevel2_29 ()
	{
		
		SceneManager.LoadScene ("Level_2.9");
		
	}

	public void PlayLevel2_30 ()
	{
		
		SceneManager.LoadScene ("Level_2.10");
		
	}

	public void PlayLevel2_31 ()
	{
		
		SceneManager.LoadScene ("Level_2.11");
		
	}

	public void PlayLevel2_32 ()
	{
		
		SceneManager.LoadScene ("Level_2.12");
		
	}

	public void PlayLevel2_33 ()
	{
		
		SceneManager.LoadScene ("Level_2.13");
		
	}

	public void PlayLevel2_34 ()
	{
		
		SceneManager.LoadScene ("Level_2.14");
		
	}

	public void PlayLevel2_35 ()
	{
		
		SceneManager.LoadScene ("Level_2.15");
		
	}

	public void PlayLevel2_36 ()
	{
		
		SceneManager.LoadScene ("Level_2.16");
		
	}

	public void PlayLevel2_37 ()
	{
		
		SceneManager.LoadScene ("Level_2.17");
		
	}

	public void PlayLevel2_38 ()
	{
		
		SceneManager.LoadScene ("Level_2.18");
		
	}

	public void PlayLevel2_39 ()
	{
		
		SceneManager.LoadScene ("Level_2.19");
		
	}

	public void PlayLevel2_40 ()
	{
		
		SceneManager.LoadScene ("Level_2.20");
		
	}



	/// <summary>
	/// World 3 begins at overall level 41, which is scene Level_3.1.
	/// </summary>
	public void PlayLevel3_41 ()
	{
		
		SceneManager.LoadScene ("Level_3.1");
		
	}

	public void PlayLevel3_42 ()
	{
		
		SceneManager.LoadScene ("Level_3.2");
		
	}



	public void PlayLevel3_43 ()
	{
		
		SceneManager.LoadScene ("Level_3.3");
		
	}

	public void PlayLevel3_44 ()
	{
		
		SceneManager.LoadScene ("Level_3.4");
		
	}

	public void PlayLevel3_45 ()
	{
		
		SceneManager.LoadScene ("Level_3.5");
		
	}

	public void PlayLevel3_46 ()
	{
		
		SceneManager.LoadScene ("Level_3.6");
		
	}

	public void PlayLevel3_47 ()
	{
		
		SceneManager.LoadScene ("Level_3.7");
		
	}

	public void PlayLevel3_48 ()
	{
		
		SceneManager.LoadScene ("Level_3.8");
		
	}

	public void PlayLevel3_49 ()
	{
		
		SceneManager.LoadScene ("Level_3.9");
		
	}

	/// <summary>
	/// Loads the same scene that Bal_level3_9.GoLevel50 opens after a win.
	/// </summary>
	public void PlayLevel3_50 ()
	{
		
		SceneManager.LoadScene ("Level_3.10");
		
	}

	public void PlayLevel3_51 ()
	{
		
		SceneManager.LoadScene ("Level_3.11");
		
	}

	public void PlayLevel3_52 ()
	{
		
		SceneManager.LoadScene ("Level_3.12");
		
	}

	public void PlayLevel3_53 ()
	{
		
		SceneManager.LoadScene ("Level_3.13");
		
	}

	public void PlayLevel3_54 ()
	{
		
		SceneManager.LoadScene ("Level_3.14");
		
	}

	public void PlayLevel3_55 ()
	{
		
		SceneManager.LoadScene ("Level_3.15");
		
	}

	public void PlayLevel3_56 ()
	{
		
		SceneManager.LoadScene ("Level_3.16");
		
	}

	public void PlayLevel3_57 ()
	{
		
		SceneManager.LoadScene ("Level_3.17");
		
	}

	public void PlayLevel3_58 ()
	{
		
		SceneManager.LoadScene ("Level_3.18");
		
	}

	public void PlayLevel3_59 ()
	{
		
		SceneManager.LoadScene ("Level_3.19");
		
	}

	public void PlayLevel3_60 ()
	{
		
		SceneManager.LoadScene ("Level_3.20");
		
	}









}
