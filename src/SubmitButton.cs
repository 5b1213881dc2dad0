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
		// Only the first tap after Start is forwarded, since only Start resets the static flag.
		if( oneSubmitClick ){
			return;
		}
		oneSubmitClick = true;
		Debug.Log( "Press submit button : " );
		
		InputNickname.instance.OnClickInputName();
	}
}
