using UnityEngine;

public class TestChange : MonoBehaviour {

	public GameObject parentObject;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Each click doubles the scale again, so 1 -&gt; 2 -&gt; 4.
	/// </summary>
	void OnClick()
	{
		parentObject.transform.localScale *= 2.0f;
	}

}
