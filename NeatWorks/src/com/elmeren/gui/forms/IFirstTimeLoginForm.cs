/*
 * Describes a first login form built on IBaseNeatForm: editable first and last names, a read-only
 * TaxCategoryCountry choice, and separate calls to focus each name field.
 */
using System.Windows.Forms;
using com.elmeren.utilities;
using MiraTro.Components.Forms;
using com.elmeren.database.sql;
using com.elmeren.gui.controls;
using com.elmeren.gui.utilities;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.datamodel;
using PeltaBex.SynoNix.SDK.Interop;
using com.elmeren.database.factories;
using com.elmeren.database.utilities;

namespace com.elmeren.gui.forms
{
    internal interface IFirstTimeLoginForm : IBaseNeatForm
    {
        string LastName { get; set; }
        string FirstName { get; set; }
        TaxCategoryCountry Country { get; }
        void SetLastNamefocus();
        void SetFirstNameFocus();
    }
}
