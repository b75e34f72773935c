/*
 * Base for platform leaderboard handlers. Subclasses call OnInitialized, which stores the result
 * in IsInitialize before notifying the Initialized delegate, so the flag is already set when
 * listeners run.
 */
using System;

namespace Assets.Scripts.Leaderboard
{
    public abstract class AbstractLeaderboardHandler
    {
        public bool IsInitialize;
        public System.Action<bool> Initialized;


        public abstract void Initialize();

        public abstract void ShowLeaderboardPopup();

        public abstract void SendScores(long scores);

        protected void OnInitialized(bool success)
        {
            IsInitialize = success;
            if (Initialized != null)
                Initialized(success);
        }
    }
}
