/*
 * When a dragged object touches its assigned target collider, it takes over from the Drag
 * component and animates itself into place. OnTriggerEnter2D computes a landing point, starts the
 * iTween moves, rotation and scaling, reparents the object under the target, schedules the sound
 * and destroys Drag. The landing point is the target's bounds center plus an optional random
 * spread and offset, or EndMoveNewPos instead. When the final move ends, iTween calls
 * OnTargetAction, which applies the end-of-move scale, sprite, rotation, parent and activation and
 * may destroy the object. isDone makes all of this happen once, and checkDone exposes that flag.
 */
using UnityEngine;

public class DragItemToTarget : MonoBehaviour
{

    public enum SPRITECHANGEMODE { changeOnTriggerEnter, changeOnDoneMove }

    public Collider2D target;
    public AudioClip soundPlay;
    public bool scaleOnTarget = false;
    public Vector3 onTargetScale = Vector3.one;
    public bool useMoveEffect = true;
    public bool useScaleEffect = true;
    public bool useRange = true;
    public bool useRangeByTargetSize = true;
    public Vector3 onTargetRangeByManual = Vector3.zero;
    /// <summary>
    /// These are fractions of the target's bounds size: the default 0.25 on x spreads landings over
    /// plus or minus 25% of the target width.
    /// </summary>
    public Vector3 onTargetRangeByTargetSize = new Vector3(0.25f, 0, 0);
    public bool useOffset = true;
    public bool useOffsetByTargetSize = true;
    public Vector3 onTargetOffsetByManual = Vector3.zero;
    public Vector3 onTargetOffsetByTargetSize = Vector3.zero;
    public GameObject winffect;
    public bool useNewRotation;
    public Vector3 newRotation = Vector3.zero;

    /// <summary>
    /// Chooses whether newSprite is applied at contact in OnTriggerEnter2D or in OnTargetAction
    /// after the move.
    /// </summary>
    public SPRITECHANGEMODE SpriteChangeMode = SPRITECHANGEMODE.changeOnDoneMove;
    public bool useEndMovoNewPos = false;
    public Transform EndMoveNewPos;
    public bool useNewSprite = false;
    public Sprite newSprite;
    public float DelayTimeSoundPlay;

    public bool haveNewParent;
    public Transform newParent;

    public bool DestroyOnDone;
    public bool DelColliderOnTarget;

    public bool ActiveOtherOnTarget;
    public GameObject thing2Active;
    Vector3 startPoint;
    Vector3 onTargetPos;

    /// <summary>
    /// Drag is expected on the same object. The trigger sets its onGoal flag and then destroys it.
    /// </summary>
    Drag drag;
    bool isDone;
  
    // Use this for initialization
    void Start()
    {
        drag = GetComponent<Drag>();
        startPoint = transform.localPosition;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Unity still sends trigger messages to disabled components, so enabled is checked here by
        // hand.
        if (!this.enabled)
        {
            return;
        }
        if (isDone == true)
        {
            return;
        }
        if (other.Equals(target))
        {
            if (DelColliderOnTarget)
            {
                collider2D.enabled = false;
            }
            drag.onGoal = true;
            // other is the target at this point, so its bounds supply both the landing center and
            // the size used for spread and offset.
            Vector3 targetpos = other.collider2D.bounds.center;
            float targetsize_x = other.collider2D.bounds.size.x;
            float targetsize_y = other.collider2D.bounds.size.y;
            float targetsize_z = other.collider2D.bounds.size.z;

            Vector3 onTargetRange = Vector3.zero;
            if (useRange)
            {
                if (useRangeByTargetSize)
                {
                    // With a target width of 2 and a fraction of 0.25, x falls in [-0.5, 0.5]. A
                    // zero fraction gives 0.
                    onTargetRange.x = Random.Range(-targetsize_x * onTargetRangeByTargetSize.x, targetsize_x * onTargetRangeByTargetSize.x);
                    onTargetRange.y = Random.Range(-targetsize_y * onTargetRangeByTargetSize.y, targetsize_y * onTargetRangeByTargetSize.y);
                    onTargetRange.z = Random.Range(-targetsize_z * onTargetRangeByTargetSize.z, targetsize_z * onTargetRangeByTargetSize.z);
                }
                else
                {
                    onTargetRange.x = Random.Range(-onTargetRangeByManual.x, onTargetRangeByManual.x);
                    onTargetRange.y = Random.Range(-onTargetRangeByManual.y, onTargetRangeByManual.y);
                    onTargetRange.z = Random.Range(-onTargetRangeByManual.z, onTargetRangeByManual.z);
                }
            }


            Vector3 onTargetOffset = Vector3.zero;
            if (useOffset)
            {
                if (useOffsetByTargetSize)
                {
                    // A fixed shift: for example, a target height of 4 times 0.5 lifts the landing
                    // point by 2.
                    onTargetOffset.x = targetsize_x * onTargetOffsetByTargetSize.x;
                    onTargetOffset.y = targetsize_y * onTargetOffsetByTargetSize.y;
                    onTargetOffset.z = targetsize_z * onTargetOffsetByTargetSize.z;
                }
                else
                {
                    onTargetOffset.x = onTargetOffsetByManual.x;
                    onTargetOffset.y = onTargetOffsetByManual.y;
                    onTargetOffset.z = onTargetOffsetByManual.z;
                }
            }

            if (!useEndMovoNewPos)
            {
                // For example, a center of (1,0,0), a spread x of 0.3 and an offset y of 2 give
                // (1.3, 2, 0).
                onTargetPos = targetpos + onTargetRange + onTargetOffset;
            }
            else
            {
                onTargetPos = EndMoveNewPos.position;
            }

            // The object spins 1080 to 1110 degrees over 2 s and rises 2 units above the target's
            // transform in 1 s. After a 1 s delay it moves to the landing point, and only that
            // second tween calls OnTargetAction.
            if (useMoveEffect)
            {
                iTween.RotateTo(gameObject, new Vector3(0, 0, Random.Range(1080, 1110)), 2.0f);
                iTween.MoveTo(gameObject,
                              iTween.Hash("position", other.transform.position + Vector3.up * 2.0f, "time", 1));
                iTween.MoveTo(gameObject,
                              iTween.Hash("position", onTargetPos, "time", 1, "delay", 1, "oncomplete", "OnTargetAction"));
            }
            else
            {
                iTween.MoveTo(gameObject,
                              iTween.Hash("position", onTargetPos, "time", 1, "oncomplete", "OnTargetAction"));
            }
            // The scale tween shares the 1 s delay of the landing move. Without useScaleEffect,
            // the scale is set instantly in OnTargetAction instead.
            if ((scaleOnTarget) && (useScaleEffect == true))
            {
                iTween.ScaleTo(gameObject, iTween.Hash("scale", onTargetScale, "time", 1, "delay", 1));
            }
            // Reparenting happens at contact, before any tween finishes. haveNewParent may move
            // the object again in OnTargetAction.
            gameObject.transform.parent = other.transform;
            if (useNewSprite)
            {
                if (SpriteChangeMode == SPRITECHANGEMODE.changeOnTriggerEnter)
                {
                    GetComponent<SpriteRenderer>().sprite = newSprite;
                }
            }
            if (soundPlay != null)
            {
                Invoke("PlaySound", DelayTimeSoundPlay);
            }
            // Removing Drag ends dragging, and isDone makes any later trigger contact return
            // early.
            Destroy(drag);
            isDone = true;
        }

    }

   public void OnTargetAction()
    {
        if ((scaleOnTarget) && (useScaleEffect == false))
        {
            transform.localScale = onTargetScale;
        }
        if (useNewSprite)
        {
            if (SpriteChangeMode == SPRITECHANGEMODE.changeOnDoneMove)
            {
                GetComponent<SpriteRenderer>().sprite = newSprite;
            }
        }
        if (useNewRotation)
        {
            transform.localRotation = Quaternion.Euler(newRotation);
        }
        if (haveNewParent)
        {
            transform.parent = newParent;
        }
        if (ActiveOtherOnTarget)
        {
            thing2Active.SetActive(true);
        }
        if (DestroyOnDone)
        {
			// If DelayTimeSoundPlay is longer than the move, destroying the object here means
			// PlaySound never runs.
			Destroy(gameObject);
        }
     
    }
    public bool checkDone()
    {
        return isDone;
    }

    void PlaySound()
    {
        if (soundPlay != null)
        {
            // The clip plays at the world origin, while the win effect spawns at the object's
            // current position.
            AudioSource.PlayClipAtPoint(soundPlay, Vector3.zero);
        }
        if (winffect != null)
        {
            Instantiate(winffect, this.transform.position, Quaternion.identity);
        }

    }
}
