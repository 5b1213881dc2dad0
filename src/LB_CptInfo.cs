using UnityEngine;

public class LB_CptInfo : MonoBehaviour {

    void Awake()
    {
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("LB_CptInfo1", null)))
        {
            Vector3 pos = new Vector3(PlayerPrefs.GetFloat("LB_CptInfo1 X"), PlayerPrefs.GetFloat("LB_CptInfo1 Y"), 0);
            this.gameObject.transform.localPosition = pos;
        }
    }

	void Start () 
    {
        // The save waits 1.5 seconds, so the position taken is the one at that moment.
        Invoke("SavePos", 1.5f);
	}

    void SavePos()
    {
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("LB_CptInfo1", null)))
        {
            PlayerPrefs.SetFloat("LB_CptInfo1 X", this.gameObject.transform.localPosition.x);
            PlayerPrefs.SetFloat("LB_CptInfo1 Y", this.gameObject.transform.localPosition.y); 
            PlayerPrefs.SetString("LB_CptInfo1", "Write");
        }
    }
	
	void Update () 
    {
	}
}
