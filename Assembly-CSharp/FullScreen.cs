/*
 * Sits on the camera named CamLanscape. While EnableBanner is set and a banner shows, the camera
 * leaves the top strip of the screen to the banner; otherwise it fills the whole screen.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour {
	const float bannerHeight = 0.1f;
	public bool EnableBanner = true;

	void Update () {
		Camera cam = GetComponent<Camera>();
		if (EnableBanner && MyAdsManager.BannerShowing)
			cam.rect = new Rect(0f, 0f, 1f, 1f - bannerHeight);
		else
			cam.rect = new Rect(0f, 0f, 1f, 1f);
	}
}
