// Stand-in for the game's ad manager and the ad network behind it (no ad network can be reached
// here): it keeps the shared fall counter and writes each ad it would show to the log.
using UnityEngine;

public class Ad_aip_manager : MonoBehaviour
{
    public static Ad_aip_manager Instance;

    // Counted down by every fall; at 0 a level shows an interstitial and sets it back to 4.
    public int Counter = 4;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowInterstitialAd()
    {
        Debug.Log("ad: interstitial");
    }

    public void ShowRewardBasedAd()
    {
        Debug.Log("ad: reward-based");
    }
}
