/*
 * Clicking cycles through a list of sprites and applies the next one to a target renderer,
 * optionally flying a copy of it there first. Awake builds a hidden child renderer named "temp"
 * that carries the chosen sprite. OnMouseDown picks the next index, shows the copy, and then
 * either tweens it to dressTarget with ChangeSprite to follow or calls ChangeSprite at once.
 * ChangeSprite toggles the show and hide renderer lists, plays the sound, detaches the effect,
 * hides the copy and writes the sprite onto dressTarget and each child of otherTargets. When
 * useCheker is set, the button stays gray and unclickable until every checker object is active.
 */
using UnityEngine;

public class ButtonDressUp : MonoBehaviour
{
    public Vector3 tempSize = Vector3.one;
    public bool useCheker;
    public GameObject[] myCheckers;
    public SpriteRenderer dressTarget;
    public Transform otherTargets;
    public Sprite[] dresses;
    GameObject effect;
    public GameObject effecttemp;
    public AudioClip sound;
    public SpriteRenderer[] thing2Show;
    public SpriteRenderer[] thing2Hide;
    /// <summary>
    /// Starts at -1 so that the first click selects dresses[0].
    /// </summary>
    int index = -1;
    public float timeFly = 1;

    public bool useFly = true;
    Vector3 startPos;
    GameObject temp;
    SpriteRenderer tempsr;
    Vector3 startButtonSize = Vector3.one;
    SoundSay say;

    void Awake()
    {
        // The copy draws on the "OverEffect" sorting layer and starts hidden. Its local position
        // is recorded so that each click and each ChangeSprite can snap it back onto the button.
        temp = new GameObject("temp");
        tempsr = temp.AddComponent<SpriteRenderer>();
        tempsr.enabled = false;
        tempsr.sortingLayerName = "OverEffect";
        temp.transform.position = this.transform.position;
        temp.transform.parent = this.transform;
        startPos = temp.transform.localPosition;
    }

    // Use this for initialization
    void Start()
    {
        say = FindObjectOfType(typeof(SoundSay)) as SoundSay;
        if (useCheker)
        {
            // With checkers in use, the collider is off, so OnMouseDown cannot fire until Update
            // turns it back on.
            collider2D.enabled = false;
            GetComponent<SpriteRenderer>().color = Color.gray;

        }
        startButtonSize = transform.localScale;
    }

    void Update()
    {
        if (useCheker)
        {
            if (collider2D.enabled == false)
            {
                // Returns as soon as any checker is inactive. Only when all checkers are active,
                // or the array is empty, is the button unlocked, and after that the outer check
                // skips this loop.
                foreach (GameObject checker in myCheckers)
                {
                    if (checker.activeSelf == false)
                    {
                        return;
                    }
                }
                collider2D.enabled = true;
                GetComponent<SpriteRenderer>().color = Color.white;
            }
        }

    }

    void OnMouseDown()
    {
        Debug.Log("BKM");
        if (say != null)
        {
            if (Random.Range(0, 3) == 0)
            {
                say.Say();
            }
        }
     
        transform.localScale = 1.1f * startButtonSize;
        temp.transform.localPosition = startPos;
        // Wraps to 0 past the last sprite, so with 3 dresses successive clicks give 0, 1, 2, 0.
        index++;
        if (index >= dresses.Length)
        {
            index = 0;
        }
        tempsr.sprite = dresses[index];

        // The effect is created only on the first click, under temp so that it flies with the
        // copy. Later clicks leave it where ChangeSprite detached it.
        if (effect == null)
        {
            effect = (GameObject)Instantiate(effecttemp, temp.transform.position, effecttemp.transform.rotation);
            effect.transform.parent = temp.transform;
        }
        tempsr.enabled = true;
        if (useFly)
        {
			temp.transform.localScale = tempSize;
            iTween.MoveTo(temp, iTween.Hash("position", dressTarget.transform.position, "time", timeFly
                                            , "oncomplete", "ChangeSprite"
                                            , "oncompletetarget", gameObject));

            // ChangeSprite is reached both through the tween's oncomplete and through this Invoke.
            // The first call hides tempsr, so the guard in ChangeSprite makes the second call
            // return.
            Invoke("ChangeSprite", timeFly);


        }
        else
        {
            ChangeSprite();
        }

    }

    void OnMouseUp()
    {
        transform.localScale = startButtonSize;
    }

    public void ChangeSprite()
    {
        // Returning here while the copy is hidden keeps one click from applying its sprite twice.
        if (!tempsr.enabled)
            return;
        showThings();
		hideThings();
        if (sound != null)
        {
            AudioSource.PlayClipAtPoint(sound, transform.position);
        }
        if (effect != null)
        {

            if (!useFly)
            {
                effect.transform.position = dressTarget.transform.position;
            }
            effect.transform.parent = null;
        }

        tempsr.enabled = false;
        dressTarget.sprite = dresses[index];
        dressTarget.gameObject.SetActive(true);
        if (otherTargets != null)
        {
            otherTargets.gameObject.SetActive(true);
            // Each child of otherTargets needs a SpriteRenderer and receives the same sprite as
            // dressTarget.
            foreach (Transform item in otherTargets)
            {
                item.GetComponent<SpriteRenderer>().sprite = dresses[index];
                item.gameObject.SetActive(true);
            }
        }

        temp.transform.localPosition = startPos;
    }

	void showThings()
	{
		foreach(SpriteRenderer sr in thing2Show)
		{
			sr.enabled = true;
		}
	}
	void hideThings()
	{
		foreach(SpriteRenderer sr in thing2Hide)
		{
			sr.enabled = false;
		}
	}
}
