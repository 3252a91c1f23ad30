/*
 * Sits on the object named LoadAdsApp. Connected tells whether this device can reach the internet.
 */
using UnityEngine;

public class TestConnect : MonoBehaviour {
	public bool Connected{
		get{ return Application.internetReachability != NetworkReachability.NotReachable; }
	}
}
