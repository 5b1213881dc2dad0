using UnityEngine;

public class GetStick10Button : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Does nothing when no shop manager exists in the scene.
	/// </summary>
	void OnClick ()
	{
		if ( ShopMananger.manager != null )
			ShopMananger.manager.SetPlusStick10 ();
	}

}
