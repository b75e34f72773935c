/*
 * Lazily builds one shared manager that holds a Google Play handler, initializes it on
 * construction, and passes authentication requests, status checks and callback registration
 * through to it.
 */
using System;
using Assets.Scripts.GameCenter.Platforms;

namespace Assets.Scripts.GameCenter
{
    public class GameCenterManager
    {
        private static GameCenterManager instance;
        private AbstractGameCenterHandler _handler;
        public GameCenterManager()
        {
            _handler = new GooglePlayGameCenterHandler();
            _handler.Initialize();
        }
        public static GameCenterManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameCenterManager();
                }
                return instance;
            }
        }
        
        public Action<bool> Authenticated
        {
            get => _handler.Authenticated;
            // Assigning adds the callback to the handler's delegate with += instead of replacing
            // it, so two assignments register both.
            set => _handler.Authenticated += value;
        }
        public void RunAuthentication() => _handler.RunAuthentication();
        public bool IsUserAuthenticated() => _handler.UserAuthenticated;
    }
}
