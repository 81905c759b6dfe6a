using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
  /// <summary>
  /// Receives notifications about whether an invitation is received when the 
  /// game is already running.
  /// </summary>
  public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
