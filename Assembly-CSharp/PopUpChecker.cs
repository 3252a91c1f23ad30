/*
 * On its first frame, destroys myPopup if more than one earlier cake is recorded. It then removes
 * itself, so the check runs only once.
 */
using UnityEngine;

public class PopUpChecker : MonoBehaviour {
	public GameObject myPopup;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GamePlayMaanger.preCakes != null &&GamePlayMaanger.preCakes.Count > 1) {
						Destroy (myPopup);
				}
		Destroy (this);

	}
}
