/*
 * Has the same signature as GridChangedDelegate and System.EventHandler, but is a separate type.
 */
using System;

namespace com.elmeren.datamodel
{
    internal delegate void RowNumberDelegate(object sender, EventArgs e);
}
