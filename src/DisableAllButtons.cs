using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Turns its button and the buttons under it off and on. Their labels and sprites are greyed while
/// off and get their colours back when on.
/// </summary>
public class DisableAllButtons : MonoBehaviour {

	public Color clDisabled = new Color( 0.5f, 0.5f, 0.5f, 1f );

	/// <summary>
	/// The colours the widgets had before they were greyed.
	/// </summary>
	Dictionary<UIWidget, Color> colors = new Dictionary<UIWidget, Color>();

	public void SetDisableButton(){
		SetButtons( transform, false );
	}

	public void SetEnableButton(){
		SetButtons( transform, true );
	}

	void SetButtons( Transform t, bool bEnable ){
		UIButton button = t.GetComponent<UIButton>();
		if( button != null )
			button.isEnabled = bEnable;

		UIWidget widget = t.GetComponent<UIWidget>();
		if( widget != null ){
			// The alpha is left as it is, so a fade running on the widget is kept.
			if( ! bEnable ){
				if( ! colors.ContainsKey( widget ) )
					colors[widget] = widget.color;
				widget.color = new Color( clDisabled.r, clDisabled.g, clDisabled.b, widget.alpha );
			}
			else if( colors.ContainsKey( widget ) ){
				Color cl = colors[widget];
				widget.color = new Color( cl.r, cl.g, cl.b, widget.alpha );
				colors.Remove( widget );
			}
		}

		for( int i=0;i<t.childCount;i++ ){
			SetButtons( t.GetChild( i ), bEnable );
		}
	}
}
