/*
 * Moves this object to the UI camera's top-left corner, then sets its TweenPosition to drop 150
 * units onto a spot 40 units right of and below that corner. Clicking it quits the application.
 */
using UnityEngine;

public class close : MonoBehaviour {
	public Camera uiCamera;
	public Transform rootTransform;
	
	void Start () {
		// Half-width is aspect × orthographicSize. An aspect of 1.5 and a size of 1 put the corner
		// 1.5 units left of the camera.
		float sWidth = uiCamera.aspect*uiCamera.orthographicSize;
		float sHeight = uiCamera.orthographicSize;
		Vector3 v3 = new Vector3(uiCamera.gameObject.transform.position.x - sWidth, uiCamera.gameObject.transform.position.y + sHeight, gameObject.transform.position.z);
		gameObject.transform.position = v3;
		Vector3 startPosV3 = gameObject.transform.localPosition;
		startPosV3 = startPosV3 + new Vector3(40, -40, 0);
		
		GetComponent<TweenPosition>().to = startPosV3;
		GetComponent<TweenPosition>().from = startPosV3 + new Vector3(0, 150, 0);
	}
	
	void OnClick()
	{
		Application.Quit();
	}
}
