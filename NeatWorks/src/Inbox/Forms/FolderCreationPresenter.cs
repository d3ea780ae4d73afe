/*
 * Runs a modal dialog that collects field values for a new folder and hands them to a folder
 * factory. GetNewFolderInfoFromUser asks the current formatter for its editable fields, keyed by
 * descriptor id. If there are none, it creates the folder from an empty map without showing the
 * view. Otherwise it sets up the view, shows it over the parent window, and builds a folder only
 * when the dialog returns OK. The constructor gives the view a reference back to this presenter.
 * EnteredValuesAreValid checks the view's current values, moving focus and showing a message when
 * they fail.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.gui.forms;
using ElmeRen.Inbox.Properties;
using com.elmeren.utilities.interfaces;

namespace Inbox.Forms
{
    class FolderCreationPresenter
    {
        private readonly IWin32Window _parentForm;
        private readonly IFolderCreationView _view;
        private readonly IFolderFactory _folderFactory;
        /// <summary>
        /// Called each time a formatter is needed, so the field list and the required-field lookup
        /// both use whatever formatter it returns at that moment.
        /// </summary>
        private readonly FolderInfoFormatter.GetCurrentFormatterDelegate _getCurrentFormatter;

        public FolderCreationPresenter(
            IWin32Window parentForm,
            IFolderCreationView view,
            IFolderFactory folderFactory,
            FolderInfoFormatter.GetCurrentFormatterDelegate formatterDelegate)
        {
            _parentForm = parentForm;
            _view = view;
            _folderFactory = folderFactory;
            _getCurrentFormatter = formatterDelegate;
        
            _view.Presenter = this;
        }

        #region Methods

        public FolderInfo GetNewFolderInfoFromUser()
        {
            FolderInfo newFolder = null;
            FolderInfoFormatter formatter = _getCurrentFormatter();
            Dictionary<short, string> fieldData = GetEditableFields(formatter);

            // With no editable fields, the dialog is skipped and the factory receives an empty
            // descriptor-to-value map.
            if (fieldData.Count == 0)
            {
                newFolder = _folderFactory.CreateNewFolder(new Dictionary<ccGridDescriptor, string>());
            }
            else
            {
                _view.SetupFields(fieldData, formatter.FolderType);

                DialogResult result = _view.ShowDialog(_parentForm);

                // Any result other than OK leaves newFolder null, so the caller gets null when the
                // dialog is dismissed.
                if (result == DialogResult.OK)
                {
                    newFolder = _folderFactory.CreateNewFolder(_view.GetNewFolderInfo());
                }
            }

            return newFolder;
        }

        /// <summary>
        /// Missing required fields are reported before the no-data case, so only one message is
        /// shown. Focus goes to the first missing required field, or to the first field when
        /// nothing was entered.
        /// </summary>
        public bool EnteredValuesAreValid()
        {
            bool userEnteredAtLeastOneValue = false;
            ccGridDescriptor firstDescriptor = null;
            ccGridDescriptor firstRequiredFieldThatIsMissing = null;

            List<string> requiredFields = new List<string>();
            Dictionary<ccGridDescriptor, string> values = _view.GetNewFolderInfo();
            foreach (KeyValuePair<ccGridDescriptor, string> kvp in values)
            {
                ccGridDescriptor descriptor = kvp.Key;
                string value = kvp.Value;

                if (firstDescriptor == null)
                {
                    firstDescriptor = descriptor;
                }

                if (!IsEmpty(descriptor, value))
                {
                    userEnteredAtLeastOneValue = true;
                }

                FolderInfoFieldDetail field = GetFolderInfoFieldDetailFromDescriptor(descriptor);
                if (field.Required && IsEmpty(descriptor, value))
                {
                    requiredFields.Add(descriptor.DisplayName);
                    if (firstRequiredFieldThatIsMissing == null)
                    {
                        firstRequiredFieldThatIsMissing = descriptor;
                    }
                }
            }

            if (requiredFields.Count > 0)
            {
                _view.SetEditorFocus(firstRequiredFieldThatIsMissing);
                _view.DisplayMissingRequiredFieldsMessage(requiredFields);
                return false;
            }

            if (!userEnteredAtLeastOneValue)
            {
                _view.SetEditorFocus(firstDescriptor);
                _view.DisplayNoDataEnteredMessage();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null is always empty. For list descriptors only the value "0" counts as empty. Other
        /// values are empty when they are blank after trimming, so "  " is empty but " a " is not.
        /// </summary>
        private static bool IsEmpty(ccGridDescriptor descriptor, string value)
        {
            if (value == null)
            {
                return true;
            }
            if (descriptor.IsList)
            {
                return value == "0";
            }
            return value.Trim() == "";
        }

        /// <summary>
        /// Compares descriptor ids against Field1, Field2 and Field3 in that order; the first match
        /// wins. Returns null when none match.
        /// </summary>
        private FolderInfoFieldDetail GetFolderInfoFieldDetailFromDescriptor(ccGridDescriptor descriptor)
        {
            FolderInfoFormatter formatter = _getCurrentFormatter();

            if (formatter.Field1.DescriptorId == descriptor.DescriptorId)
            {
                return formatter.Field1;
            }
            
            if (formatter.Field2.DescriptorId == descriptor.DescriptorId)
            {
                return formatter.Field2;
            }

            if (formatter.Field3.DescriptorId == descriptor.DescriptorId)
            {
                return formatter.Field3;
            }
            return null;
        }

        private static Dictionary<short, string> GetEditableFields(IFolderInfoFormatter formatter)
        {
            Dictionary<short, string> fieldData = new Dictionary<short, string>();

            LoadFieldData(fieldData, formatter.Field1);
            LoadFieldData(fieldData, formatter.Field2);
            LoadFieldData(fieldData, formatter.Field3);
            return fieldData;
        }

        private static void LoadFieldData(
            IDictionary<short, string> fieldData,
            FolderInfoFieldDetail detail)
        {
            // The id is cast to short to match the dictionary key type. A descriptor shared by
            // several fields is added only once.
            short descriptorId = (short)detail.DescriptorId;
            if (!fieldData.ContainsKey(descriptorId))
            {
                ccGridDescriptor descriptor = detail.GetGridDescriptor();
                // Fields without a grid descriptor, or whose descriptor is read-only, are left out
                // and never offered for editing. The null value is only a placeholder key entry.
                if (descriptor != null && !descriptor.ReadOnly)
                {
                    fieldData.Add(descriptorId, null);
                }
            }
        }

        #endregion
    }
}
