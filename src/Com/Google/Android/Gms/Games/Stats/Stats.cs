/*
 * Declares loading player statistics through a GoogleApiClient as a PendingResult, plus a result
 * type that exposes the loaded PlayerStats alongside its Status.
 */
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }

    public interface Stats_LoadPlayerStatsResult : Result
    {
        PlayerStats getPlayerStats();
    }
}
