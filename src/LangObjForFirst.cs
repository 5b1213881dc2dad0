/*
 * Shows the title labels in the detected language. Awake runs locale detection so that localeKind
 * is already set when Start indexes the table. When localeKind is LNG_NUMBER, the labels keep the
 * text they already have.
 */
using UnityEngine;

public class LangObjForFirst : MonoBehaviour
{
    public UILabel lb_stick_hero;
    public UILabel lb_EXPERT;
	
	void Awake()
	{
		MultLangDB.DetectLocaleInfo();
	}
	
	void Start ()
	{
		if( MultLangDB.localeKind != LANG_KIND.LNG_NUMBER )
		{
			lb_stick_hero.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Stick;
			lb_EXPERT.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Expert;
		}
	}
	
	void Update ()
	{
	}
}
