using System.Collections.Generic;

/// <summary>
/// A saved run: the grounds from slot nFirst, the cherries, the last crossed stick, camera,
/// character and score, for the user prevUserID. Kept as JSON by GAME_Status.SaveBridges.
/// </summary>
public class TotalInfo
{
	public long prevUserID;
	public int nFirst;
	public List<BlockInfo> bInfos;
	public List<CherryInfo> cInfos;
	public BridgeInfo beforeBridge;
	public float camPosX;
	public float camPosY;
	public float characterPosX;
	public float characterPosY;
	public float fOriginalCharacterX;
	public int iGforLC;
	public int score;
}

/// <summary>
/// One ground: position, width, cherry, hard (front) ground and its movement.
/// </summary>
public class BlockInfo
{
	public float x;
	public float y;
	public float nWidth;
	public bool bCherry;
	public bool bFrontImp;
	public bool bMovable;
	public float maxHeight;
	public float minHeight;
	public float timeMoving;
}

/// <summary>
/// One cherry: position, whether it has fallen, and whether it belongs to a hard ground.
/// </summary>
public class CherryInfo
{
	public float posX;
	public float posY;
	public bool bFalled;
	public bool bFrontImp;
}

/// <summary>
/// The last crossed stick: position, length and rotation angle.
/// </summary>
public class BridgeInfo
{
	public float posX;
	public float posY;
	public float length;
	public float angle;
}
