/*
 * Declares internal platform hooks: creating a token client, building a native platform
 * configuration from the client configuration, and fetching player stats for an API client pointer
 * with a status callback. It also declares a delegate for reporting progress by ID with a
 * completion callback.
 */
namespace GooglePlayGames
{
using System;
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;
using Stats = Com.Google.Android.Gms.Games.Stats;
using StatsLoadPlayerStatsResult = Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject;

    internal interface IClientImpl
    {
        TokenClient CreateTokenClient(bool reset);

        GooglePlayGames.Native.PInvoke.PlatformConfiguration
            CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
        
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
    }

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
