using UnityEngine;

public class Manager : MonoBehaviour {
    public static void ShowPopupRateUs()
    {

    }
    public void UserFeedBack(string id)
    {
        Debug.Log("------Unity id:" + id);
    }
    // Use this for initialization
	void Start ()
    {
        // Replays the position tween from its start each time the object starts.
        GetComponent<TweenPosition>().ResetToBeginning();
        GetComponent<TweenPosition>().PlayForward();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
