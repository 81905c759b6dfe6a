namespace GooglePlayGames.BasicApi
{
  /// <summary>The timespan for a leaderboard query</summary>
  public enum LeaderboardTimeSpan
  {
    Daily = 1,
    Weekly = 2,
    AllTime = 3    
  }

  /// <summary>
  /// As in LeaderboardTimeSpan, numbering starts at 1, so zero matches no collection.
  /// </summary>
  public enum LeaderboardCollection
  {
    Public = 1,
    Social = 2
  }

  // Indicates what page the leaderboard should start from.
  public enum LeaderboardStart
  {
    // Start the page from the top scores.
    TopScores = 1,
    // Start the page of scores such that the player is centered on the page.
    PlayerCentered = 2
  }
};
