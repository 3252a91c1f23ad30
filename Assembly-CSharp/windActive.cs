/*
 * Shows thing2Active while thing2StartActive overlaps this trigger. It hides thing2Active on exit,
 * when that collider is disabled or missing, or whenever thing2Active sits exactly at startPos,
 * the position thing2StartActive had at Start.
 */
using UnityEngine;

public class windActive : MonoBehaviour {
	public Collider2D thing2StartActive;
	public GameObject thing2Active;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = thing2StartActive.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (thing2StartActive != null) {
			if(!thing2StartActive.enabled||thing2Active.transform.position==startPos){
			thing2Active.SetActive(false);
			}

		}else
		thing2Active.SetActive(false);
	}
	void OnTriggerStay2D(Collider2D other){
		if (other == thing2StartActive) {
			thing2Active.SetActive(true);
				}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other == thing2StartActive) {
			Debug.Log("EXIT");
			thing2Active.SetActive(false);
				}
	}
}
