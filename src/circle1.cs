using UnityEngine;

public class circle1 : MonoBehaviour {

	float angle = 0;
	float fElapsedTime = 0.0f;
	float speed = 0.07f;
	float step	= 45.0f;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
		fElapsedTime += Time.deltaTime;
		// Turns in 45-degree jumps every 0.07 s. Subtracting the period keeps any leftover time,
		// so the rate stays steady.
		if( fElapsedTime > speed ){
			fElapsedTime -= speed;
			angle += step;
			gameObject.transform.localRotation = Quaternion.Euler( 0.0f, 0.0f, -angle ) ;
		}
	}
}
