/// <summary>
/// Compile-time constant holding the identifier of the top-spinner leaderboard.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_top_spinner = "LEADERBOARD_ID_PLACEHOLDER";
}
