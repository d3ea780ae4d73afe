/*
 * Callback that receives a ccHasFocus and returns a bool, plus a line number setter.
 */
using com.elmeren.gui.events;

namespace com.elmeren.datamodel
{
    internal interface IFocusCallBack
    {
        bool CallBack(ccHasFocus outOfFocus);
        void SetLineNumber(int lineNumber);
    }
}
