using UnityEngine;

/// <summary>
/// The busy spinner: StartAnimation shows the circle that circle1 turns, EndAnimation hides it.
/// </summary>
public class Progress : MonoBehaviour {

	public static Progress instance;

	public GameObject goCircle;

	void Awake(){
		instance = this;
		goCircle.SetActive( false );
	}

	void OnDestroy(){
		if( instance == this )
			instance = null;
	}

	public void StartAnimation(){
		goCircle.SetActive( true );
	}

	public void EndAnimation(){
		goCircle.SetActive( false );
	}
}
