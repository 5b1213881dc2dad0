using UnityEngine;

public class Free_cherry_w : MonoBehaviour {
    public DisableAllButtons btn_rate_freecher;
    public DisableAllButtons btn_fb_sw;
    public DisableAllButtons btn_tt_tw;

    public UISprite spr_out_freecherw;

    /// <summary>
    /// Captured in Awake so each rearrange offsets from the first position rather than stacking; a
    /// button at y 0 lands at 145 every time, never 290.
    /// </summary>
    Vector3 posBtnFB;

    Vector3 posBtnTw;

    void Awake()
    {
        posBtnFB = btn_fb_sw.gameObject.transform.localPosition;
        posBtnTw = btn_tt_tw.gameObject.transform.localPosition;
    }
    
	void Start () {
	    
	}

    public void RearrangeRateButton()
    {
        Debug.Log("-------- : RearrangeRateButton ---------- start");
        if (GAME_UserInfos.bMustDo == 0)
        {
            spr_out_freecherw.height = 330;
            spr_out_freecherw.transform.localPosition = new Vector3(spr_out_freecherw.transform.localPosition.x, 150, spr_out_freecherw.transform.localPosition.z);
            btn_rate_freecher.gameObject.SetActive(false);
            
            btn_fb_sw.gameObject.transform.localPosition = new Vector3(posBtnFB.x, posBtnFB.y + 145, posBtnFB.z);
            btn_tt_tw.gameObject.transform.localPosition = new Vector3(posBtnTw.x, posBtnTw.y + 145, posBtnTw.z);
        }
        else
        {
            if (GAME_UserInfos.AlreadyReviewed > 0)
            {
                btn_rate_freecher.SetDisableButton();
            }
        }
        Debug.Log("-------- : RearrangeRateButton ---------- end");
    }
	
	void Update () {
	
	}
}
