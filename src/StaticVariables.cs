/// <summary>
/// Game-wide state and constants shared by every scene: the current game, menu and scene states,
/// the share flags, the PlayerPrefs keys and the shop and level numbers.
/// </summary>
public class StaticVariables
{
	//------------------States
	public static eGAME_STATE mGameState = eGAME_STATE.eNONE_STATE;
	public static eMENU_STATE mMenuState = eMENU_STATE.eNONE_STATE;
	public static eSCENE_STATE mCurrentScene = eSCENE_STATE.eMENU_SCENE;

	//------------------Share flags (cleared on every ExternalInterfaceHandler call)
	public static bool b_IsMenuPageShare = false;
	public static bool isContentShare = false;

	//------------------Level
	public static int _iCurrentLevel = 1;
	public static int _iTotalWorlds = 2;
	public static int _iTotalLevels = 10;

	//------------------PlayerPrefs keys
	public static string _sSoundState = "SoundState";
	public static string _sTotalCoins = "TotalCoins";
	public static string _sUnlockedWorld = "UnlockedWorld";
	public static string _sUnlockedLevelsInWorld = "UnlockedLevelsInWorld_";	// followed by the world number, 1 to _iTotalWorlds
	public static string _sSharkUnlockVal = "SharkUnlockVal";
	public static string _sIsLevelsUnlocked = "IsLevelsUnlocked";
	public static string _sIsSharkUnlocked = "IsSharkUnlocked";

	//------------------Shop coin packs (CoinPack1 to CoinPack7; the video ad gives pack 1)
	public static int _iShop1Coin = 500;
	public static int _iShop2Coin = 1000;
	public static int _iShop3Coin = 2500;
	public static int _iShop4Coin = 5000;
	public static int _iShop5Coin = 10000;
	public static int _iShop6Coin = 25000;
	public static int _iShop7Coin = 50000;
}
