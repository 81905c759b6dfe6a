using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Multiplayer
{
  /// <summary>
  /// Called when the Native API determines that the game has been launched as a result of the user
  /// asking to play their turn.
  /// </summary>
  public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
