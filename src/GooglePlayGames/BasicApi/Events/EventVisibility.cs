using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi.Events
{
  /// <summary>
  /// Values start at 1, so default(0) is neither Hidden nor Revealed.
  /// </summary>
  public enum EventVisibility
  {
    // The event is hidden and will not be shown to the user.
    Hidden = 1,

    // The event will be visible to the user.
    Revealed = 2
  }

}
