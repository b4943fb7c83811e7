// Stand-in for the Adfurikun banner ad SDK: no ad is shown; AdfurikunUtility records the banners
// it was asked to add, show and hide.
using System.Collections.Generic;
using UnityEngine;

public class AdfurikunBannerAd
{
    public enum AndroidTransition { NOTHING, RANDOM, SLIDE_FROM_LEFT, SLIDE_FROM_RIGHT, ALPHA }
}

public class AdfurikunUtility : MonoBehaviour
{
    internal readonly List<string> added = new List<string>();
    internal readonly HashSet<int> shown = new HashSet<int>();

    public void addCustomSizeAd(string appID, float x, float y, float width, float height, AdfurikunBannerAd.AndroidTransition transition, bool isTest)
    {
        added.Add(appID);
    }

    public void showBannerAd(int index) { shown.Add(index); }
    public void hideBannerAd(int index) { shown.Remove(index); }
}
