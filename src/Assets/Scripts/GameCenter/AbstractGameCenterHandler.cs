/*
 * Base for platform sign-in handlers. Subclasses set the two protected flags and report the
 * outcome through OnAuthenticated, which forwards it to the Authenticated delegate.
 */
using System;

namespace Assets.Scripts.GameCenter
{
    public abstract class AbstractGameCenterHandler
    {
        public System.Action<bool> Authenticated;
        protected bool _authenticationStarted;
        protected bool _userAuthenticated;
        
        public bool AuthenticationStarted { get { return _authenticationStarted; } }

        public bool UserAuthenticated { get { return _userAuthenticated; } }

        public abstract void RunAuthentication();

        public abstract void Initialize();

        protected void OnAuthenticated(bool success)
        {
            // The null check skips the call when nobody has subscribed.
            if (Authenticated != null)
                Authenticated(success);
        }
    }
}
