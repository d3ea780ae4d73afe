/*
 * Passes a ccHasFocus, the same type that IFocusCallBack.CallBack receives.
 */
using com.elmeren.gui.events;

namespace com.elmeren.documents.lineitem
{
    internal delegate void commentCallBackDelegate(ccHasFocus oFocusMePlease);
}
