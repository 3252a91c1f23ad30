/*
 * Keeps background music and good/bad reaction clips in static fields so other scripts can play
 * them. Start must have run before the static sound methods work. LoadLevel stores the target
 * scene and opens the "Loading" scene, which reads nextLevelname.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static string myURL ="market://search?q=pub:Example+Studio";

	public static int numAdsShow = 0;
	public AudioClip[] backMusic;
	private static AudioSource myAu;
	public static void LoadLevel(string nameLevel){
		nextLevelname=nameLevel;
			Application.LoadLevel("Loading");
	}
	
	public void changeBackGround(int ID){
		// ID must be a valid index into backMusic.
		audio.clip = backMusic [ID];
		audio.Play ();
	}
	void Awake(){
		
	}
	void Start () {
		// Copies the instance's audio source and clip arrays into statics, which is what makes the
		// static methods usable.
		myAu = audio;
		Au_bad_temp = Au_bad;
		Au_good_temp = Au_good;
	}
	void Update () {
	
	}
	
	public AudioClip[] Au_good;
	public AudioClip[] Au_bad;
	private static AudioClip[] Au_good_temp;
	private static AudioClip[] Au_bad_temp;
	private static float soundLength;
	
	public static void PauseSound(){
		myAu.Pause ();
	}
	public static void PlaySound(){
		myAu.Play ();
	}
	public static void PlayGood(){
		// Picks a random clip from the whole array, because Range with ints excludes the upper
		// bound. It records the clip's length so SoundPlayAddon can time an animation.
		AudioClip mau = Au_good_temp [Random.Range (0, Au_good_temp.Length)];
		AudioSource.PlayClipAtPoint(mau, Vector3.zero);
		soundLength =mau.length;
	}
	public static void PlayBad(){
		AudioClip mau = Au_bad_temp [Random.Range (0, Au_bad_temp.Length)];
		AudioSource.PlayClipAtPoint(mau, Vector3.zero);
		soundLength =mau.length;
	}
	public static float getSoundLength(){
		return soundLength;
	}
	static GameObject _HomeDialog=null;
	public GameObject WinnerEffect;
	public static void showHomeDialog(){
		if (_HomeDialog == null) {
		}
	}
	public GameObject QuitDialog;
	static GameObject _QuitDialog=null;
	public void showQuitDialog(){
	}
	public static string nextLevelname ;
	public static void ShowBanner(){
		MyAdsManager.ShowBanner ();
	}
	public static void HideBanner(){
		MyAdsManager.HideBanner ();
	}
	public static void ShowInterStitial(){
		MyAdsManager.ShowInterStitial ();
	}
	void OnDestroy(){
	}
}
