using UnityEngine;

public class SubmitButton : MonoBehaviour {

	public static bool oneSubmitClick = false;


	// Use this for initialization
	void Start () {
		oneSubmitClick = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick(){
		// One tap at a time: the flag is cleared again by an empty name or the server's reply.
		if( oneSubmitClick ){
			return;
		}
		oneSubmitClick = true;
		Debug.Log( "Press submit button : " );
		
		InputNickname.instance.OnClickInputName();
	}
}
