using UnityEngine;

/// <summary>
/// Twitter share button of the free-cherry window: the Facebook button's post, to Twitter.
/// </summary>
public class Btn_tt_tw : Btn_fb_sw {

	protected override string strNetwork { get { return "Twitter"; } }
	protected override string strCannotPost { get { return Descripts.Str_CannotPostTwitter; } }
}
