using UnityEngine;

public class G_Target : MonoBehaviour {
    public GameObject tm_Target;

    public GameObject spr_arrow;

	void Start () {
	    
	}
	
	void Update () {
	
	}

    public void ShowAnimation()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "includechildren", true, "time", 1.0f));
    }

    public void HideAnimation()
    {
        TweenAlpha tweenGTarget = tm_Target.GetComponent<TweenAlpha>();
        TweenAlpha tweensprArrow = spr_arrow.GetComponent<TweenAlpha>();

        // Either tween is skipped if its object has no TweenAlpha component.
        if (tweenGTarget != null)
        {
            tweenGTarget.PlayForward();
        }

        if (tweensprArrow != null)
        {
            tweensprArrow.PlayReverse();
        }

        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "includechildren", true, "time", 1.0f));
    }
}
