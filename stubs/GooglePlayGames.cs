// Stand-in declarations for the Google Play Games plugin: the types that src/'s copies of its files
// name. No job of the game calls them, so they hold nothing.
namespace GooglePlayGames
{
    public interface TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration { }
    public class PlayerStats { }
    public enum CommonStatusCodes { }
    public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
    public class TurnBasedMatch { }
}
