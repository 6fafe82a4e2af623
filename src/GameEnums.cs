/*
 * The PlayerPrefs keys the game saves under. The run saves total coins and best distance under the
 * OBDAREN names and the horse-selection menu reads them under the NSR names, so each pair is one key.
 */
public class GameEnums
{
	public const string IsAppStart = "IsAppStart";
	public const string keysNumber = "keysNumber";
	public const string Keys = "Keys";
	public const string Coins = "Coins";
	public const string Distance = "Distance";
	public const string TotalUnlockedChars = "TotalUnlockedChars";
	public const string NoAdsDone = "NoAdsDone";
	public const string Char2Unlocked = "Char2Unlocked";
	public const string Char3Unlocked = "Char3Unlocked";
	public const string Char4Unlocked = "Char4Unlocked";
	public const string Char5Unlocked = "Char5Unlocked";
	public const string Char6Unlocked = "Char6Unlocked";
	public const string Char7Unlocked = "Char7Unlocked";
	public const string totalCoinsNSR = "totalCoins";
	public const string totalCoinsOBDAREN = totalCoinsNSR;
	public const string bestDistanceNSR = "bestDistance";
	public const string bestDistanceOBDAREN = bestDistanceNSR;
}
