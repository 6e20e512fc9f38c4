namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// None of these three enums has a 0 member, so a default value is not any named option. Set
    /// them explicitly.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>Retrieves a page around the top of the requested leaderboard.</summary>
        TopScores = 1,

        /// <summary>
        /// Retrieves a page around the player's rank in the requested leaderboard.
        /// </summary>
        PlayerCentered = 2
    }

    /// <summary>Defines the timespan to filter scores.</summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>Defines that the scores of today should be shown.</summary>
        Daily = 1,

        /// <summary>
        /// Defines that the scores of this week should be shown.
        /// </summary>
        Weekly = 2,

        /// <summary>Defines that all time scores should be shown.</summary>
        AllTime = 3
    }

    /// <summary>Defines the collection type to filter scores.</summary>
    public enum LeaderboardCollection
    {
        /// <summary>Defines that the public scores should be shown.</summary>
        Public = 1,

        /// <summary>
        /// Defines that the scores of your social circle only should be shown.
        /// </summary>
        Social = 2
    }
}
