/*
 * Has the same signature as System.EventHandler, yet is a distinct delegate type.
 */
using System;

namespace com.elmeren.datamodel
{
    internal delegate void GridChangedDelegate(object sender, EventArgs e);
}
