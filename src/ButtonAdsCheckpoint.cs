/*
 * Each frame, shows or hides a button's graphics depending on whether a rewarded video is loaded.
 */
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;

public class ButtonAdsCheckpoint : MonoBehaviour
{
	private Button button;

	private void Awake()
	{
		button = GetComponent<Button>();
	}

	private void Update()
	{
		// While the parent canvas is disabled, the graphics keep whatever state they last had.
		if (button.GetComponentInParent<Canvas>().enabled)
		{
			if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
			{
				foreach (Graphic graphic in button.GetComponentsInChildren<Graphic>())
				{
					graphic.enabled = true;
				}
			}
			else
			{
				foreach (Graphic graphic in button.GetComponentsInChildren<Graphic>())
				{
					graphic.enabled = false;
				}
			}
		}
	}
}
