// Stand-in for the rewarded-ad SDK's component (an ad service, not rebuilt). It loads and shows
// no ad, so no ad is ever watched here and nothing is granted, unless a test's own call to
// Finish plays a shown ad to its end. The SDK calls onRewardVerify when an ad has been watched.
using UnityEngine;
using UnityEngine.Events;

public class Example : MonoBehaviour
{
    public bool loaded, shown;
    public UnityEvent onRewardVerify = new UnityEvent();
    public void LoadExpressRewardAd() { loaded = true; }
    public void ShowExpressRewardAd() { shown = loaded; }
    public void DisposeAds() { loaded = shown = false; }
    /// <summary>A test's own call: the ad that was shown is watched to its end.</summary>
    public static void Finish(Example ad)
    {
        if (!ad.shown) return;
        ad.shown = ad.loaded = false;
        ad.onRewardVerify.Invoke();
    }
}
