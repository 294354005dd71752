/*
 * On each Start, decides whether to request an interstitial ad through a static Java method. It
 * uses a static counter, so the count carries across instances and scene loads.
 */
using UnityEngine;

public class Airpush : MonoBehaviour
{
    public static AndroidJavaClass adjav;
    public static int airpush_repeater = 2;

    // Use this for initialization
    void Start()
    {
        showads();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void showads()
    {
        Debug.Log("airpush_repeater  = " + airpush_repeater);
        // The counter begins at 2, so the first call shows an ad. It then goes 0, 1, 2, so every
        // third call shows one.
        if(airpush_repeater >= 2)
        {
            // Off Android the counter stays at 2 and is never reset.
            if (Application.platform == RuntimePlatform.Android)
            {
                adjav = new AndroidJavaClass("com.cynelor.airpushStartappAds.MainActivity");
                adjav.CallStatic("setUpAirpushinstitialAppAd",new object[0]);
                airpush_repeater = 0;
            }
        }
        else
        {
            airpush_repeater++;
        }
    }
}
