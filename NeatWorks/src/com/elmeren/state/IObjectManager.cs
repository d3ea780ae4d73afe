/*
 * Initializes global objects and grid descriptors, accepts the current user access, and returns
 * the user rules.
 */
using com.elmeren.gui.forms;
using com.elmeren.user;
using com.elmeren.user.security;

namespace com.elmeren.state
{
    interface IObjectManager
    {
        void InitializeGlobalObjects();
        void SetUserAccess(IUserAccess myUserAccess);
        IUserRules getUserRules();

        void InitializeGridDescriptors();        
    }
}
