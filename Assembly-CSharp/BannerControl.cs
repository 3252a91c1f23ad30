using UnityEngine;

public class BannerControl : MonoBehaviour
{
	public bool showBanner=false;
	public bool hideBanner=false;
	public bool showInterstitial=false;
	// Use this for initialization
	void Start ()
	{
		if (showBanner)
			GameManager.ShowBanner ();
		if (hideBanner)
			GameManager.HideBanner ();
		if (showInterstitial)
			GameManager.ShowInterStitial ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
