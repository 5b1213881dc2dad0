/*
 * Fits a two-part map to the UI camera and slides the camera between the shop view and the store
 * view with a TweenPosition. On the first Update, StartChangeCamera measures the map from the
 * marker objects, scales parentScaleObj to the view and stores both view centres in rootTransform
 * local space. ChangeCamera and GoHomeAnimation then read GAME_Status.goShop and the stored
 * centres to choose a tween target.
 */
using UnityEngine;

public class ShopCamera : MonoBehaviour {

	private float fShopCenterX;
	private float fShopCenterY;
	private float fStoreCenterX;
	private float fDiffX;


	private bool bStartChanged = false;

	private float fStartDiffX;	// 원 맵의 x 길이
	

	/// <summary>
	/// Set in Awake so the buttons can reach this camera from their OnClick handlers.
	/// </summary>
	public static ShopCamera instance;


	private float fNextRootScaleX;
	/// <summary>
	/// Runs setup once, on the first Update rather than in Start.
	/// </summary>
	private bool bStarted = true;


	// Use this for initialization
	void Awake () 
	{

		instance = this;
	}


	public Camera uiCamera;
	public GameObject posLeftTop;
	public GameObject posRightTop;
	public GameObject posRightBottom;
	public GameObject posStoreLeftTop;
	public GameObject rootTransform;

	public GameObject parentScaleObj;
	// Use this for initialization
	void Start () 
	{
	}



	void StartChangeCamera()
	{


		// Shop 화면의 센터 위치
		fDiffX = posRightTop.transform.position.x - posLeftTop.transform.position.x;
		float fEndDiffY = posRightTop.transform.position.y - posRightBottom.transform.position.y;
		
		fStartDiffX = fDiffX;	// 변경 되기 전 맵의 x 길이


		// 스프라이트에 맞춰 카메라 스케일
		float fDestWidth = uiCamera.aspect * uiCamera.orthographicSize * 2;
		float fDestHeight = uiCamera.orthographicSize * 2;

		// With orthographicSize 5 and aspect 1.6 the view is 16 by 10, so a map 8 wide gets its x
		// scale doubled.
		parentScaleObj.transform.localScale = new Vector3( parentScaleObj.transform.localScale.x *( fDestWidth / fDiffX), parentScaleObj.transform.localScale.y *( fDestHeight / fEndDiffY), 1);	//스케일 조정

		// Measured again because scaling moves the markers, and the centres below need the scaled
		// size.
		fDiffX = posRightTop.transform.position.x - posLeftTop.transform.position.x;
		fEndDiffY = posRightTop.transform.position.y - posRightBottom.transform.position.y;



		fShopCenterX = GetRootPositionX(posLeftTop.transform.position.x + fDiffX / 2);
		fShopCenterY = GetRootPositionY(posLeftTop.transform.position.y - fEndDiffY / 2);
		// The store centre lies half a map width to the right of posStoreLeftTop.
		fStoreCenterX = GetRootPositionX( posStoreLeftTop.transform.position.x + fDiffX / 2);



		// Passing true first places the camera left of the shop, so it slides in from there.
		ChangeCamera (true);

		fNextRootScaleX = rootTransform.gameObject.transform.localScale.x;

	}

	float GetRootPositionX(float fWorldX)
	{
		// Converts world x to root-local x, for example (10 - 2) / 2 = 4 when the root is at 2
		// with scale 2.
		return ( fWorldX - rootTransform.gameObject.transform.position.x ) / rootTransform.gameObject.transform.localScale.x;
	}

	float GetRootPositionY(float fWorldY)
	{
		return ( fWorldY - rootTransform.gameObject.transform.position.y ) / rootTransform.gameObject.transform.localScale.y;
	}





	/// <summary>
	/// 시작위치 화면에만 영향을 끼침. 스케일을 곱해준 상태로..
	/// </summary>
	public void ChangeCamera(bool bStart)
	{
		//New size of Map
		float fWidth = posRightTop.transform.position.x - posLeftTop.transform.position.x;
		float fHeight = posRightTop.transform.position.y - posRightBottom.transform.position.y;



		TweenPosition tween = GetComponent<TweenPosition>();
		if ( null != tween )
		{
			if ( true == bStart )
			{
				// posLeftTop minus half a width puts the start one full width left of the shop
				// centre.
				tween.from = new Vector3( GetRootPositionX( posLeftTop.transform.position.x - fWidth/2), fShopCenterY, uiCamera.gameObject.transform.localPosition.z);
				uiCamera.transform.localPosition = tween.from;
			}
			else
			{
				// Starts from the current position, so a click during a tween continues from where
				// the camera is.
				tween.from = uiCamera.transform.localPosition;
			}

			if(true == GAME_Status.goShop)
			{
				tween.to = new Vector3( fShopCenterX, fShopCenterY, uiCamera.gameObject.transform.localPosition.z);

			}
			else
			{
				tween.to = new Vector3( fStoreCenterX, fShopCenterY, uiCamera.gameObject.transform.localPosition.z);
			}

			// The reset makes the tween replay from the new start point.
			tween.ResetToBeginning ();
			tween.PlayForward ();
		}
	}


	public void GoHomeAnimation()
	{
		TweenPosition tween = GetComponent<TweenPosition>();
		if ( null != tween )
		{
			tween.from = uiCamera.transform.localPosition;

			if( GAME_Status.goShop)
			{
				// This point is one map width right of the store centre.
				tween.to = new Vector3( GetRootPositionX( posStoreLeftTop.transform.position.x + fDiffX *1.5f), fShopCenterY, uiCamera.gameObject.transform.localPosition.z);
			}
			else
			{
				// This point is one and a half widths left of the shop centre.
				tween.to = new Vector3( GetRootPositionX( posLeftTop.transform.position.x - fDiffX ), fShopCenterY, uiCamera.gameObject.transform.localPosition.z);
			}
	
			tween.ResetToBeginning ();
			tween.PlayForward ();
		}
	}
	// Update is called once per frame
	void Update () 
	{

		if ( bStarted == true ) 
		{
			StartChangeCamera();
			bStarted = false;
		}


	}
}
