/// <summary>
/// Tag names of the scene objects that the collision scripts compare with.
/// </summary>
public class Tagss
{
	public const string BRIDGE = "Bridge";
	public const string CHARACTER = "Character";
	public const string CHARACTERFORCHERRY = "CharacterForCherry";
	public const string RIGHT_GROUND = "RightGround";
}

/// <summary>
/// Languages in the order of MultLangDB.LangDataInfos. LNG_NUMBER, last, means the built-in English texts.
/// </summary>
public enum LANG_KIND
{
	LNG_CHINESE,
	LNG_KOREAN,
	LNG_GERNAM,
	LNG_SPANISH,
	LNG_FRENCH,
	LNG_ITALIAN,
	LNG_RUSSIAN,
	LNG_JAPANESE,
	LNG_NUMBER
}

/// <summary>
/// A reward waiting for the player's return: REVIEW_ONREWARD after leaving for the store review.
/// </summary>
public enum RewardStatus
{
	NONE,
	REVIEW_ONREWARD
}

/// <summary>
/// Why the shop was opened from the game over: the item to point at.
/// </summary>
public enum PurposeToGoShop
{
	NONE,
	STICK,
	CHARACTER,
	REMOVEAD
}

/// <summary>
/// Directions in which windows and buttons slide in and out.
/// </summary>
public enum MoveAnimationType
{
	LEFTTORIGHT,
	RANDOM_LEFTRIGHT,
	UPTODOWN,
	DOWNTOUP
}

/// <summary>
/// Result of a web service call. The handlers receive it as int: NONE is 0, SELFNETWORK (no connection) 1.
/// </summary>
public enum ws_error
{
	NONE = 0,
	SELFNETWORK = 1,
	SERVERREPAIR = 2,
	UNKNOWN = 3
}

/// <summary>
/// Game error codes compared with the int a reply handler receives.
/// </summary>
public enum GAME_ERROR
{
	E_OK = ws_error.NONE
}
