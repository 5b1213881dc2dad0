/*
 * Loads the scene named in LevelName when this object is clicked.
 */
using UnityEngine;

public class clickLoadLevel : MonoBehaviour {
	public string LevelName ;
		
	void Start () {
	}
	
	void OnClick ()
	{
		Application.LoadLevel(LevelName);
	}
}
