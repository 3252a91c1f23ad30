/*
 * Keeps either PortPart or LandPart active, as mySceneType picks, and destroys the other; pressing
 * Escape spawns a copy of QuitDialog, and OpenURLOnTerm opens TermLink when clicked.
 */
using UnityEngine;

public class TermMaker : MonoBehaviour {
	public static string TermLink="http://www.studio-site.example/privacy/";
	private void Start() {
		switch(mySceneType) {
		case SCENETYPE.PORTABLE:
			PortPart.SetActive(true);
			Destroy(LandPart);
		break;
		case SCENETYPE.LANDSCAPE:
			LandPart.SetActive(true);
			Destroy(PortPart);
		break;
		}
	}
	private void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			showQuitDialog();
		}
	}
	
	public void showQuitDialog() {
		if(_QuitDialog==null) {
			_QuitDialog = (GameObject)Instantiate(QuitDialog, QuitDialog.transform.position, QuitDialog.transform.rotation);
		}
	}
	
	public enum SCENETYPE {
		PORTABLE,
		LANDSCAPE
	}
	
	[Header("Config")]
	public SCENETYPE mySceneType=SCENETYPE.LANDSCAPE;
	
	[Header("Input")]
	public GameObject PortPart;
	public GameObject LandPart;
	
	public GameObject QuitDialog;
	/// <summary>
	/// Static, so all TermMaker instances share one dialog; Unity's null check also passes once
	/// that copy is destroyed, allowing another.
	/// </summary>
	private static GameObject _QuitDialog;
	
}
