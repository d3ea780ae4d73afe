using System;
using com.elmeren.utilities;
using ElmeRen.Inbox.Forms;

namespace com.elmeren.gui.forms
{
    /// <summary>
    /// Makes the screen of a module; ccObjectManager keeps the one instance of each.
    /// </summary>
    internal abstract class acManagerScreenFactory
    {
        public static object CreateManagerScreen(enumObjectTypes eManagerScreenObjectType)
        {
            switch (eManagerScreenObjectType)
            {
                case enumObjectTypes.ExpenseReportManagerScreen:
                    return new ccExpenseReportManagerScreen();
                case enumObjectTypes.DigitalDocManagerScreen:
                    return new ccDigitalDocManagerScreen();
                case enumObjectTypes.ContactManagerScreen:
                    return new ccContactManagerScreen();
                case enumObjectTypes.TaxManagerScreen:
                    // the tax screen fills its report setup (periods, report types, folder types) once
                    ccTaxManagerScreen oTaxScreen = new ccTaxManagerScreen();
                    oTaxScreen.Initialize();
                    return oTaxScreen;
                case enumObjectTypes.Inbox:
                    return new InboxForm();
                default:
                    throw new ArgumentException("No manager screen for " + eManagerScreenObjectType);
            }
        }
    }
}
