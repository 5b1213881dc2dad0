/*
 * Localizes the shop screen when Start runs: the titles, the review button and the item
 * descriptions. For the stick-increase items, the short description labels are hidden and only the
 * full labels carry text. When localeKind is LNG_NUMBER, nothing changes, so the short labels stay
 * active and every label keeps its scene text.
 */
using UnityEngine;

public class LangObjForShop : MonoBehaviour {

	public UILabel lb_shop;
	public UILabel lb_store;
	public UILabel lb_review;
	
	public UILabel lb_descript_full_inc1;
	public UILabel lb_descript_st_inc1;
	
	public UILabel lb_descript_full_inc10;
	public UILabel lb_descript_st_inc10;
	
	public UILabel lb_descript_full_white;
	public UILabel lb_white_descript;
	
	public UILabel lb_descript_NA;
	
	void Start ()
	{
		MultLangDB.DetectLocaleInfo();
		if( MultLangDB.localeKind != LANG_KIND.LNG_NUMBER )
		{
			lb_shop.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Shop;
			lb_store.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Store;
			lb_review.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_ReviewMe;
			
			// The short label is hidden because the localized text goes only into the full label.
			lb_descript_st_inc1.gameObject.SetActive(false);
			lb_descript_full_inc1.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescIncrStk;
			
			lb_descript_st_inc10.gameObject.SetActive(false);
			// The 10-count item reuses the same description as the 1-count item.
			lb_descript_full_inc10.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescIncrStk;
			
			lb_white_descript.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescWhiteChr;
			lb_descript_full_white.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescWhiteChrFull;
			
			lb_descript_NA.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescRemoveAds;
		}
	}
	
	void Update ()
	{
	}
}
