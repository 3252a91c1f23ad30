using UnityEngine;

public class CakeMakeManager : MonoBehaviour
{
	public GameObject[]buttonGroups;
	public SpriteRenderer thinksr;

	// Use this for initialization
	void Start ()
	{
		thinksr.sprite = GamePlayMaanger.currentCakeSprite;
		//목록에 들어간놈들은 일단 전부다 꺼주도록.
		foreach (GameObject item in buttonGroups) {
			item.SetActive(false);
		}
		//그둘중에 우리는 인덱스에 맞는놈들을 킨다.
		if (buttonGroups[GamePlayMaanger.indexCake] != null) {
			Debug.Log("current cake= " + GamePlayMaanger.indexCake);
			buttonGroups[GamePlayMaanger.indexCake].SetActive(true);
		} else
			Debug.Log("have no current cake");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
