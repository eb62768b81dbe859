/*
 * Puts saved progress back to a starting state. The unlock and ad button keys and the ads switch
 * are set to 1, the reached level becomes 1, and every win flag from GAMEWIN1 to GAMEWIN60 is set
 * to 0. ResetPlayerP makes all these writes in one call and then logs a confirmation.
 */
using UnityEngine;

public class ResetPlayerPrefs : MonoBehaviour
{
    public void ResetPlayerP()
    {
        // The keys are overwritten rather than deleted, so later reads return these values instead
        // of whatever default a caller passes.
        PlayerPrefs.SetInt("Btn_AdsRemove_EnableDisable", 1);
        PlayerPrefs.SetInt("Btn_Unlock_EnableDisable", 1);

        PlayerPrefs.SetInt("AdsOnOff", 1);
        // Level 1 stays reached after a reset.
        PlayerPrefs.SetInt("levelReached", 1);


        PlayerPrefs.SetInt("RremoveAdOnoffBtn", 1);
        PlayerPrefs.SetInt("UnlockAlllevels_btn", 1);
        PlayerPrefs.SetInt("UnlockAllLevelsfText", 1);

        PlayerPrefs.SetInt("GAMEWIN1", 0); //Bölümleri resetle
        PlayerPrefs.SetInt("GAMEWIN2", 0);
        PlayerPrefs.SetInt("GAMEWIN3", 0);
        PlayerPrefs.SetInt("GAMEWIN4", 0);
        PlayerPrefs.SetInt("GAMEWIN5", 0);
        PlayerPrefs.SetInt("GAMEWIN6", 0);
        PlayerPrefs.SetInt("GAMEWIN7", 0);
        PlayerPrefs.SetInt("GAMEWIN8", 0);
        PlayerPrefs.SetInt("GAMEWIN9", 0);
        PlayerPrefs.SetInt("GAMEWIN10", 0);
        PlayerPrefs.SetInt("GAMEWIN11", 0);
        PlayerPrefs.SetInt("GAMEWIN12", 0);
        PlayerPrefs.SetInt("GAMEWIN13", 0);
        PlayerPrefs.SetInt("GAMEWIN14", 0);
        PlayerPrefs.SetInt("GAMEWIN15", 0);
        PlayerPrefs.SetInt("GAMEWIN16", 0);
        PlayerPrefs.SetInt("GAMEWIN17", 0);
        PlayerPrefs.SetInt("GAMEWIN18", 0);
        PlayerPrefs.SetInt("GAMEWIN19", 0);
        PlayerPrefs.SetInt("GAMEWIN20", 0);
        PlayerPrefs.SetInt("GAMEWIN21", 0);
        PlayerPrefs.SetInt("GAMEWIN22", 0);
        PlayerPrefs.SetInt("GAMEWIN23", 0);
        PlayerPrefs.SetInt("GAMEWIN24", 0);
        PlayerPrefs.SetInt("GAMEWIN25", 0);
        PlayerPrefs.SetInt("GAMEWIN26", 0);
        PlayerPrefs.SetInt("GAMEWIN27", 0);
        PlayerPrefs.SetInt("GAMEWIN28", 0);
        PlayerPrefs.SetInt("GAMEWIN29", 0);
        PlayerPrefs.SetInt("GAMEWIN30", 0);
        PlayerPrefs.SetInt("GAMEWIN31", 0);
        PlayerPrefs.SetInt("GAMEWIN32", 0);
        PlayerPrefs.SetInt("GAMEWIN33", 0);
        PlayerPrefs.SetInt("GAMEWIN34", 0);
        PlayerPrefs.SetInt("GAMEWIN35", 0);
        PlayerPrefs.SetInt("GAMEWIN36", 0);
        PlayerPrefs.SetInt("GAMEWIN37", 0);
        PlayerPrefs.SetInt("GAMEWIN38", 0);
        PlayerPrefs.SetInt("GAMEWIN39", 0);
        PlayerPrefs.SetInt("GAMEWIN40", 0);
        // The inclusive bounds add 20 more keys built by concatenation; for example, level 41
        // gives "GAMEWIN41", which follows the same pattern as the names written above.
        for (int level = 41; level <= 60; level++) PlayerPrefs.SetInt("GAMEWIN" + level, 0);

       
        print("Reset PlayerPrafs is OK!");
    }
    void Update()
    {

    }
}
