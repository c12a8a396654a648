// Stand-in for AdsTest, the ad service: shows no ad and writes one line to the log.
using UnityEngine;

public class AdsTest : MonoBehaviour
{
    public static void _ShowAdmobIntertitial()
    {
        print("interstitial ad asked for (no ad service here)");
    }
}
