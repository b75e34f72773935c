namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate for the event of a new match.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, 
                                       bool shouldAutoLaunch);
}
