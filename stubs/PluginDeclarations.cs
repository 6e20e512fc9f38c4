// Compile-only stand-ins for the types and namespaces of the Google Play Games plugin and of
// another Android plugin that the plugin declarations in src/ and GPGCSI.cs name. Nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}

namespace GooglePlayGames
{
    public interface TokenClient { }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { }
    public class PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public enum CommonStatusCodes { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
    public class PlayerStats { }
}

namespace GooglePlayGames.Native.Cwrapper
{
    public class Status { }
}

namespace GooglePlayGames.OurUtils
{
    public class Logger { }
}

namespace SA.Android.GMS.Games.Achievements
{
    public class Achievement { }
}
