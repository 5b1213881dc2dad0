/// <summary>
/// Static events through which GAME_Services hands server replies to the scripts that wait for them.
/// nError is (int)ws_error.
/// </summary>
public class RecieveEvents
{
	public delegate void RecieveLeaderboards(int nError, Leaderboards lds, bool bPlayMode);
	public delegate void RecieveSubmitNameAndPaypal(int nError, InputNickNameRet retInputNickname);
	public delegate void RecieveCptInfosForMan(int nError, CptInfosForMan cptInfo);
	public delegate void RecieveAllowVersions(int nError, AllowVersions allowVersions);
	public delegate void RecievePostScore();
	public delegate void RecieveSignIn(int nError, SignUpRet sRet);

	public static RecieveLeaderboards onRecieveLeaderboards;
	public static RecieveSubmitNameAndPaypal onRecieveSubmitNameAndPaypal;
	public static RecieveCptInfosForMan onRecieveCptInfosForMan;
	public static RecieveAllowVersions onRecieveAllowVersions;
	public static RecievePostScore onRecievePostScore;
	public static RecieveSignIn onRecieveSignIn;
}

/// <summary>
/// The competition's time, the type of a ServiceForMain field that nothing reads.
/// </summary>
public class CompetitionTime
{
}
