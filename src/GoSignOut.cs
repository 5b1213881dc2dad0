using UnityEngine;

public class GoSignOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		// Reloads the "first" scene; no user data is cleared here.
		Application.LoadLevel("first");
	}
}
