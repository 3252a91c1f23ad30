using UnityEngine;

/// <summary>
/// Waits for something to activate its first child, then runs a one-time celebration. It plays
/// winEffect, moves the button 0.2 units left, starts an endless iTween loop back to the start
/// position, and spawns three winEffect2 copies.
/// </summary>
public class NextButton : MonoBehaviour {
	public GameObject winEffect;
	public GameObject winEffect2;
	private GameObject checker;
	private bool isDone;
	// Use this for initialization
	void Start () {
		checker=transform.GetChild (0).gameObject;
		checker.SetActive(false);
		isDone = false;
		startPos = transform.position;
	}
	private Vector3 startPos;

	// Update is called once per frame
	void Update () {
		// isDone makes this branch run once, even though the child stays active.
		if (!isDone && checker.activeSelf) {
			isDone = true;

			if (winEffect != null) {
				Instantiate (winEffect, transform.position, Quaternion.identity);
			}
			transform.position = startPos - new Vector3 (0.2f, 0f, 0f);

			iTween.MoveTo (gameObject,iTween.Hash("position", startPos, "time", 1, "looptype", iTween.LoopType.loop));
			if (winEffect2!=null) {
				for (int i = 0; i < 3; i++) {
					// x is between -2 and 2 and y between 1 and 2, in world space.
					Instantiate(winEffect2,new Vector3(Random.Range(-2f,2f),Random.Range(1f,2f),0f),Quaternion.identity) ;
				}
			}
		}
	}
}
