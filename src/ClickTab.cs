using UnityEngine;

public class ClickTab : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Switching tabs lays out both lists again after ResetPos's 0.2 s delay.
	/// </summary>
	void OnClick()
	{
		LdbMan.instance.ResetPos();
	}
}
