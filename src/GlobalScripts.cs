/*
 * Holds game-wide state as public static fields with no methods or checks, so any script can read
 * or overwrite any value at any time, and every change is seen everywhere at once. The values
 * belong to the class rather than to any scene object.
 */
using UnityEngine;
public static class GlobalScripts
{
	public static int LevelTargetCount;
	public static int initEnemyCount;
	public static int currEnemyHealth;
	public static int hitCount;
	public static int circulNo;
	public static int Mode;
	/// <summary>
	/// These nine flags start as true. Every other field starts at its type's default: 0, false,
	/// null, or GameReady for gameState.
	/// </summary>
	public static bool useMissile = true;
	public static bool isReadyArea = true;
	public static bool isRunway = true;
	public static bool landingBoxFlag = true;
	public static bool autoFalg = true;
	public static bool weelOpenflag = true;
	public static bool soundBool = true;
	public static bool inShowFlag = true;
	public static bool Start_splash = true;
	/// <summary>
	/// Starts as GameReady until some code assigns it, because GameReady is the enum's first member
	/// and has the value 0.
	/// </summary>
	public static GameState gameState;
	public static string failedText;
	public static bool playerOnTriggerGround;
	public static bool playerOnLand;
	public static bool landdingfindFlag;
	public static bool landdingfindFlagExit;
	public static bool LanddingSuccesFlag;
	public static bool Gv_riluckflag;
	public static int CurrLevelIndex;
	public static bool Denstorny_flag;
	public static bool AirPlane_flag;
	public static bool LandTarget_flag;
	public static bool playerdeadflag;
	public static bool Levelsuccesflag;
	public static bool Levelfaildflag;
	public static bool brokenflag;
	public static bool tarshanwater_Flag;
	public static bool timebombflag;
	public static bool island_flag;
	public static bool ussflag;
	public static bool weapOkLocked;
	public static bool changGGFlag;
	public static bool timeBBfalg;
	public static bool focusShowflag;
	public static bool gloval_levelTargetOk;
	public static bool camera_change_flag;
	public static float ruler_rot_Z;
	public static float damage_player;
	public static bool playerFind;
	/// <summary>
	/// GameReady is 0 and GamePlaying is 1. Reordering these members would change gameState's
	/// starting value.
	/// </summary>
	public enum GameState
	{
		GameReady,
		GamePlaying
	}
}
