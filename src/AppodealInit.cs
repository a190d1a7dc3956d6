/*
 * Initializes the Appodeal SDK when the scene starts, requesting rewarded video and interstitial
 * ads.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class AppodealInit : MonoBehaviour
{
	private static string appKey = "YOUR_APPODEAL_APP_KEY";

	private void Start()
	{
		Appodeal.disableLocationPermissionCheck();
		// The ad types are bit flags, so OR-ing them enables both in one call.
		Appodeal.initialize(appKey, Appodeal.REWARDED_VIDEO | Appodeal.INTERSTITIAL);
	}

	private void Update()
	{
	}
}
