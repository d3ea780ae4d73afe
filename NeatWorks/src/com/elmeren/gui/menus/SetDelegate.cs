/*
 * Callback that sets an enabled flag for a given application state.
 */
namespace com.elmeren.gui.menus
{   
     internal delegate void SetEnabled(AppState state, bool value);
}
