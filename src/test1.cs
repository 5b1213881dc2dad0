using UnityEngine;

public class test1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Draws a fixed "Cash:" label at the top-left on every GUI pass.
	/// </summary>
	void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 100, 20), "Cash:");
	}
}
