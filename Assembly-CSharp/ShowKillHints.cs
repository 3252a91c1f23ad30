/*
 * Points a hint marker at a sequence of target objects, nearest first, while this object is away
 * from its start, and moves on as each target is moved or destroyed. Start gathers targets from
 * parentToGet's children or the inspector list, sorts them by distance, creates a hidden hint and
 * lets Update run after delayShow seconds. Update shows the hint when Drag reports the object is
 * not at its start (or, without Drag, when localPosition has changed) and hides it otherwise.
 * ShowHint drops destroyed targets and the current one once its position changes, then places the
 * hint on the first remaining target.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ShowKillHints : MonoBehaviour
{
    public bool getFromParent;
    public Transform parentToGet;
    public List<GameObject> targets;

    public GameObject HintSample;
    GameObject myHint;
    Transform targetTemp;
    bool canShow;

    public bool secondHintHideRule = false;
    public bool showIfNotStartPos = false;
    Vector3 startPos;
    Vector3 currentStartPos;
    Drag myDrag;

    bool canRun;
    public float delayShow = 1;
    bool FisrtTime = true;

    // Use this for initialization
    void Start()
    {
        canRun = false;
        myDrag = this.GetComponent<Drag>();

        if (getFromParent)
        {
            targets = new List<GameObject>();
            foreach (Transform item in parentToGet)
            {
                targets.Add(item.gameObject);
            }
        }
      
        myHint = (GameObject)Instantiate(HintSample, Vector3.zero, Quaternion.identity);
        myHint.SetActive(false);
        startPos = transform.localPosition;

        // The order is fixed here from world distances at Start and is not recomputed when objects
        // move.
        targets = targets.OrderBy(p => Mathf.Abs(Vector3.Distance(p.transform.position, transform.position))).ToList();
        Invoke("en", delayShow);
    }

    void en()
    {
        canRun = true;
    }

    void Update()
    {
        if (canRun == false)
        {
            return;
        }
        if (myDrag == null)
        {
            if (transform.localPosition != startPos)
            {
                ShowHint();
            }
            else
            {
                myHint.SetActive(false);
            }
        }
        else if (!myDrag.isInStart())
        {
            ShowHint();
        }
        else
        {
            myHint.SetActive(false);
        }
    }

    void ShowHint()
    {
        for(int i =0; i< targets.Count; i++)
        {
            if(targets[i]==null)
            {
                targets.RemoveAt(i);
            }
        }

        // The current target counts as done once its position differs from when it was chosen. It
        // is then taken off the front of the list, and the next one becomes current.
        if(targetTemp!=null)
        {
            if((currentStartPos != targetTemp.transform.position))
            {
                targets.RemoveAt(0);
                targetTemp = null;
            }
        }

        if (targets.Count > 0)
        {
            if (targets[0] != null)
            {
                targetTemp = targets[0].transform;
                currentStartPos = targetTemp.transform.position;
                // The position is refreshed on every call, so the hint stays on its target.
                myHint.transform.position = targetTemp.position;
                if (!myHint.activeSelf)
                {
                    myHint.SetActive(true);
                    Debug.Log("show hint");
                    canShow = false;
                }
            }
        }
        else
        {
            myHint.SetActive(false);
        }
      
    }

    void OnMouseDown()
    {
        if (!this.enabled)
        {
            return;
        }

        canShow = true;
        if (FisrtTime)
        {
            doShowHint();
            FisrtTime = false;
        }
        else
        {
            if (secondHintHideRule)
                Invoke("doShowHint", 1f);
            else
                Invoke("doShowHint", 0);
        }
    }

    void OnMouseUp()
    {
        if (!this.enabled)
        {
            return;
        }

        myHint.SetActive(false);
        canShow = false;
    }

    void doShowHint()
    {
        if (canShow == true)
        {
            ShowHint();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!this.enabled)
        {
            return;
        }

        // Only contact with the current target ends the hints. Destroying the component then runs
        // OnDestroy, which destroys the hint.
        if (other.transform == targetTemp)
        {
            canShow = false;
            myHint.SetActive(false);
            Destroy(this);
        }
    }

    void OnDestroy()
    {
        if (myHint != null)
        {
            myHint.SetActive(false);
            Destroy(myHint);
        }
    }

    void OnDisable()
    {
        if (myHint != null)
        {
            myHint.SetActive(false);

        }
    }
}
