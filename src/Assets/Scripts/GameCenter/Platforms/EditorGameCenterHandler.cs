/*
 * Reports a successful sign-in at once without contacting any service. RunAuthentication acts only
 * while neither flag is set, so every call after the first does nothing.
 */
using UnityEngine;

namespace Assets.Scripts.GameCenter.Platforms
{
    public class EditorGameCenterHandler : AbstractGameCenterHandler
    {    
        public override void Initialize() {}

        public override void RunAuthentication()
        {         
            if (!_authenticationStarted && !_userAuthenticated)
            {
                _authenticationStarted = true;
                Authentication();
            }
        }
        
        private void Authentication()
        {            
            _authenticationStarted = false;
            _userAuthenticated = true;
            OnAuthenticated(_userAuthenticated);
        }      
    }
}
