using UnityEngine;

public class ShopClickBtn : MonoBehaviour
{
	public int nKind;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	/// <summary>
	/// nKind goes to BuyCherries unchanged; does nothing without a shop manager.
	/// </summary>
	void OnClick ()
	{
		if ( ShopMananger.manager != null )
			ShopMananger.manager.BuyCherries (nKind);
	}



}
