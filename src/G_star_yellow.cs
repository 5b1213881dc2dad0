using UnityEngine;

public class G_star_yellow : MonoBehaviour {
    public GameObject[] yellow_stars;

    void Awake()
    {
        for (int i = 0; i < yellow_stars.Length; ++i)
        {
            yellow_stars[i].GetComponent<UISprite>().alpha = 0;
            yellow_stars[i].GetComponent<TweenAlpha>().enabled = false;
        }
    }

    void Start()
    {
        StartEnableAnimation();
    }

    public void StartEnableAnimation()
    {
        for (int i = 0; i < yellow_stars.Length; ++i)
        {
            yellow_stars[i].GetComponent<TweenAlpha>().enabled = true;
            // Rewinding before PlayForward makes every call replay the fade from its start.
            yellow_stars[i].GetComponent<TweenAlpha>().ResetToBeginning();
            yellow_stars[i].GetComponent<TweenAlpha>().PlayForward();
        }
    }

    public void SetDisableYellowStars()
    {
        for (int i = 0; i < yellow_stars.Length; ++i)
        {
            yellow_stars[i].GetComponent<UISprite>().alpha = 0;
        }
        // The stars are zeroed first so they stay hidden if the object is activated again.
        this.gameObject.SetActive(false);
    }
	
	void Update () {
	
	}
}
