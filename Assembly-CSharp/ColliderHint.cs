/*
 * Pulses an object's scale and flips its sprite color between white and black as a hint, but only
 * while its collider is enabled and it sits at its starting local position. Start records the base
 * scale, adds targetScaleValue to get the enlarged scale, and schedules ScaleDo every timeUpdate
 * seconds to swap the target scale and the color. Update eases the scale toward that target, or
 * holds the base scale and black color when the hint must not show. Clicking restores the base
 * scale and white color and removes the component.
 */
using UnityEngine;

public class ColliderHint : MonoBehaviour
{
	bool canShow;
    static bool useStartPosRule = true;
    public Vector3 targetScaleValue = new Vector3(0.1f, 0.1f, 0f);
    static float timeUpdate = 0.5f;

    public bool controlOther;
    public GameObject otherThing;
    enum HINTMODE { color, scale }
    Vector3 targetScale;
    Vector3 tempScale;
    SpriteRenderer sr;
    Vector3 startPos;
    public bool changeChild;

    private Vector3 scale1;
    private Vector3 scale2;

    SpriteRenderer childS;
	// Use this for initialization
	void Start ()
	{
        scale1 = transform.localScale;
        scale2 = scale1 + targetScaleValue;
        
        targetScale = scale1;
        tempScale = Vector3.one;
        sr = GetComponent<SpriteRenderer>();
        startPos = transform.localPosition;
        // With no otherThing set, the object itself is used, so sr ends up as otherThing's
        // renderer rather than being kept from this object.
        if (otherThing == null)
        {
            otherThing = gameObject;
        }
        if (otherThing != null)
        {
            sr = otherThing.GetComponent<SpriteRenderer>();
        }

        if (changeChild)
        {
            // changeChild needs a first child with a SpriteRenderer, whose color then mirrors sr.
            childS = transform.GetChild(0).GetComponent<SpriteRenderer>();
        }
     

        InvokeRepeating("ScaleDo", 0, timeUpdate);

	}

    void OnMouseDown()
    {
        
        if (controlOther)
        {
            otherThing.transform.localScale = scale1;
        }
        transform.localScale = scale1;
        sr.color = Color.white;
        // Destroying only this component stops both Update and the repeating ScaleDo, leaving the
        // object at base scale and white.
        Destroy(this);
    }
    void Update()
    {
        // canShow is recomputed every frame. It is true only while the collider is enabled and
        // localPosition still equals the value recorded in Start.
        if (!collider2D.enabled)
        {
            if (canShow == true)
            {
                canShow = false;
            }
        }
        else
        {
            if (canShow == false)
            {
                canShow = true;
            }
            if (transform.localPosition != startPos)
            {
                canShow = false;
            }
        }
        if (canShow == false)
        {
            if (transform.localScale != scale1)
            {
                transform.localScale = scale1;
            }
            if (sr != null)
            {
                if (sr.color != Color.black)
                {
                    sr.color = Color.black;
                    if (changeChild) childS.color = Color.black;
                }
            }
        }
        else
        {
            // Each frame covers 20% of the remaining gap. With a base of 1 and targetScaleValue
            // 0.1, the scale goes 1, 1.02, 1.036 toward 1.1 until ScaleDo flips the target.
            tempScale = Vector3.Lerp(transform.localScale, targetScale, 0.2f);
            transform.localScale = tempScale;
            if (controlOther)
            {
                otherThing.transform.localScale = tempScale;
            }
            if (sr != null)
            {
                if (sr.color != Color.white)
                {
                    sr.color = Color.white;
                    if (changeChild) childS.color = Color.white;
                }
            }
        }
    }

    void ScaleDo()
    {
        if (canShow == false)
        {
            return;
        }
        if (targetScale == scale1)
        {
            targetScale = scale2;
        }
        else
        {
            targetScale = scale1;
        }
        if (sr != null)
        {
            if (sr.color == Color.white)
            {
                sr.color = Color.black;
                if (changeChild) childS.color = Color.black;
            }
            else
            {
                sr.color = Color.white;
                if (changeChild) childS.color = Color.white;
            }
        }
    }
}
