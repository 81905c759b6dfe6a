/*
 * Declares a stats service whose loadPlayerStats takes a GoogleApiClient and a flag and returns a
 * pending result, and the interface that result exposes.
 */
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

namespace Com.Google.Android.Gms.Games.Stats
{
  public interface Stats
  {
    PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats (GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
  }

  public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
  {
    PlayerStats getPlayerStats ();
  }
}
