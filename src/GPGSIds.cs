/// <summary>
/// The ids of the game's Google Play Games resources.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_bestarena_online = "leaderboard_bestarena_online";
}
