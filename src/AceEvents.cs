/// <summary>
/// Hooks for the host's audio, ad and leaderboard services; Ace raises them as fields.
/// </summary>
public static class AceEvents
{
	public static System.EventHandler PlaySingleShotSound;
	public static System.EventHandler PlayLoopSound;
	public static System.EventHandler StopLoopSound;
	public static System.EventHandler CheckIfVideoAvailable;
	public static System.EventHandler showAdd;
	public static System.EventHandler showVideo;
	public static System.EventHandler silentScoreSubmit;
	public static System.EventHandler displayLeaderBoard;

	public static bool isEffectsEnabled;
}
