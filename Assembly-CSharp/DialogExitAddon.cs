/*
 * Pauses the game while this object exists: Start makes every GraphicRaycaster block on all
 * objects, hides a shown banner and freezes time and audio. Escape destroys it, and OnDestroy
 * brings back the banner, time scale and audio.
 */
using UnityEngine;
using UnityEngine.UI;
public class DialogExitAddon : MonoBehaviour
{
	
	private BannerControl bc;
	private GraphicRaycaster[]gr;
	// Use this for initialization
	void Start (){
		bc=FindObjectOfType(typeof(BannerControl))as BannerControl;
		gr = FindObjectsOfType(typeof(GraphicRaycaster))as GraphicRaycaster[];
		if (gr != null)
			foreach (GraphicRaycaster item in gr) {
				item.blockingObjects=GraphicRaycaster.BlockingObjects.All;
			}
		//게임을 잠시멈추며, 소리도 멈추게 한다.
		if(bc!=null)
		if(bc.showBanner)
		GameManager.HideBanner ();
		// Drag.OnMouseDrag returns early at a time scale of 0, so dragging stops while this is
		// open.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	// Update is called once per frame
	void Update (){
		if(Input.GetKeyDown(KeyCode.Escape))
			Destroy(gameObject);
	}

	void OnDestroy(){
		if(bc!=null)
		if(bc.showBanner)
		GameManager.ShowBanner ();
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
}
