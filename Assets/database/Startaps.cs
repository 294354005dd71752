/*
 * Requests an interstitial ad through a static Java method. The request is made either directly or
 * through showads, which is gated by a static counter shared across instances.
 */
using UnityEngine;

public class Startaps : MonoBehaviour
{
    public static AndroidJavaClass adjav;
    public static int startaps_repeater = 0;

    void Start()
    {

    }

	// Update is called once per frame
	void Update () {
	
	}

    void Start_sTartaps()
    {
        adjav = new AndroidJavaClass("com.cynelor.airpushStartappAds.MainActivity");
        adjav.CallStatic("setUpstartAppinstitialAppAd",new object[0]);
    }

    void showads()
    {
        Debug.Log("Startaps start = "+ startaps_repeater);
        // Starting from 0, the first two calls only increment. The third shows the ad and resets,
        // so every third call shows one.
        if (startaps_repeater >= 2)
        {
            adjav = new AndroidJavaClass("com.cynelor.airpushStartappAds.MainActivity"); adjav.CallStatic("setUpstartAppinstitialAppAd", new object[0]);
            startaps_repeater = 0;
        }
        else
        {
            startaps_repeater++;
        }
        Debug.Log("Startaps end = " + startaps_repeater);
    }
}
