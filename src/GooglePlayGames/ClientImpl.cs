/*
 * Declares the platform hooks the games client calls: building a platform configuration and a
 * token client, fetching player stats through a callback that also carries a status code, and
 * setting popup gravity on a native API client pointer.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;
using System;
using UnityEngine;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);
        TokenClient CreateTokenClient(bool reset);
        void GetPlayerStats(IntPtr apiClientPtr, Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
        void SetGravityForPopups(IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
    }
}
