/*
 * Signs the user in through Google Play Games. Initialize configures and activates the platform
 * and is meant to run before RunAuthentication. RunAuthentication reports success at once if the
 * platform already has a signed-in user; otherwise it starts Authenticate and waits for
 * AuthenticationComplete. The started flag blocks a second request while one is pending, and a
 * successful result blocks any further attempt.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace Assets.Scripts.GameCenter.Platforms
{
    public class GooglePlayGameCenterHandler : AbstractGameCenterHandler
    {
        public override void Initialize()
        {
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().RequestServerAuthCode(false).RequestIdToken().Build();

            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayGamesPlatform.Activate();
        }

        public override void RunAuthentication()
        {
            if (!_authenticationStarted && !_userAuthenticated)
            {
                _authenticationStarted = true;
                if (!PlayGamesPlatform.Instance.IsAuthenticated())
                {
                    PlayGamesPlatform.Instance.Authenticate(AuthenticationComplete);
                }
                else
                {
                    _authenticationStarted = false;
                    _userAuthenticated = true;
                    OnAuthenticated(_userAuthenticated);
                }
            }
        }

        private void AuthenticationComplete(bool result, string message)
        {
            Debug.Log(string.Format("AuthenticationComplete {0} {1}", result, message));
            _authenticationStarted = false;
            // A failed sign-in clears both flags, so a later RunAuthentication can try again.
            _userAuthenticated = result;
            OnAuthenticated(_userAuthenticated);
        }
    }
}
