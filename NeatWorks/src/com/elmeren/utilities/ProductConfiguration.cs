using System;
using System.Windows.Forms;

using com.elmeren.gui.forms;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Holds the module configuration for the whole process in static fields, so ConfigureProduct
    /// must run once the MDI parent exists and before any module is activated or a tab is disabled.
    /// </summary>
    internal sealed class ProductConfiguration
    {
        private static ProductModule _enabledModules = ProductModule.None;
        private static bool _enableInProcDialog = true; // enable InProcDialog by default
        private static MDIParent mdiParent;
        private static ProductModule _defaultModule;
        /// <summary>
        /// Starts at 4, one for each module that ConfigureProduct can remove. It is never reset, so
        /// a second call to ConfigureProduct would count from the value already reduced.
        /// </summary>
        private static int _activeModuleCount = 4;
        
        public static ProductModule EnabledModules
        {
            get
            {
                return _enabledModules;
            }
            set
            {
                _enabledModules = value;
            }
        }

        public static bool IsEnabled(ProductModule module)
        {
            // True only when every flag in module is enabled. ProductModule.None (0) always gives
            // true, and so does a combined value whose flags are all enabled.
            return !((module & EnabledModules) != module);
        }

        public static bool EnableInProcDialog
        {
            get
            {
                return _enableInProcDialog;
            }
            set
            {
                _enableInProcDialog = value;
            }
        }

        internal static ProductModule DefaultModule
        {
            get
            {
                return _defaultModule;
            }
            set
            {
                _defaultModule = value;
            }
        }

        /// <summary>
        /// Configure the product UI based on enabled modules, and default activation.
        /// </summary>
        /// <param name="MDIParent">The parent MDI window of the application.</param>
        public static void ConfigureProduct(MDIParent MDIParent)
        {
            ConfigureProduct(EnabledModules, DefaultModule, MDIParent);
        }

        /// <summary>
        /// Configure the product UI based on enabled modules, and default activation.
        /// </summary>
        /// <param name="enabledModules">Modules to enable</param>
        /// <param name="defaultModule">Default module to launch on startup.</param>
        /// <param name="MDIParent">The parent MDI window of the application</param>
        public static void ConfigureProduct(ProductModule enabledModules, ProductModule defaultModule, MDIParent MDIParent)
        {
            // The default module must be a subset of the enabled set. Otherwise
            // ActivateDefaultModule would open a screen whose tab has been removed.
            if ((defaultModule & enabledModules) != defaultModule)
                throw new System.ApplicationException("Invalid Product Configuration: Default module " + defaultModule.ToString() + " is not enabled.");

            _enabledModules = enabledModules;
            _defaultModule = defaultModule;

            // Kept for the tab removals below and for every later ActivateModule call. Until this
            // is set, those calls have no window to act on.
            mdiParent = MDIParent;

            if ((ProductModule.BusinessCard & enabledModules) != ProductModule.BusinessCard)
            {
                DisableBusinessCard();
                // Inbox is never removed here, so it is not in the count. With all four business
                // modules enabled the count stays at 4. With one of them enabled it drops to 1.
                _activeModuleCount--;
            }
            if ((ProductModule.Receipt & enabledModules) != ProductModule.Receipt)
            {
                DisableReceipt();
                _activeModuleCount--;
            }
            if ((ProductModule.Tax & enabledModules) != ProductModule.Tax)
            {
                DisableTax();
                _activeModuleCount--;
            }
            if ((ProductModule.Document & enabledModules) != ProductModule.Document)
            {
                DisableDocument();
                _activeModuleCount--;
            }

            // This is reached when at least three business modules are missing. With exactly one
            // left, 4 - 3 = 1, and with all four removed, 4 - 4 = 0.
            if (_activeModuleCount <= 1)
            {
                DisableAll();
            }
        }

        /// <summary>
        /// Activate the default module (typically called after login)
        /// </summary>
        public static void ActivateDefaultModule(Boolean ShowDialog)
        {
            ActivateModule(DefaultModule, ShowDialog);
        }

        public static void ActivateModule(ProductModule module, Boolean ShowDialog)
        {
            // A value holding more than one flag, or None, matches no case and opens nothing.
            switch (module)
            {
                case ProductModule.Inbox:
                    mdiParent.OpenManagerScreen(enumObjectTypes.Inbox, ShowDialog);
                    break;
                case ProductModule.BusinessCard:
                    mdiParent.OpenManagerScreen(enumObjectTypes.ContactManagerScreen, ShowDialog);
                    break;
                case ProductModule.Document:
                    mdiParent.OpenManagerScreen(enumObjectTypes.DigitalDocManagerScreen, ShowDialog);
                    break;
                case ProductModule.Receipt:
                    mdiParent.OpenManagerScreen(enumObjectTypes.ExpenseReportManagerScreen, ShowDialog);
                    break;
                case ProductModule.Tax:
                    mdiParent.OpenManagerScreen(enumObjectTypes.TaxManagerScreen, ShowDialog);
                    break;
            }
        }

        /// <summary>
        /// Disable all MiraTro business user modules.
        /// </summary>
        private static void DisableAll()
        {
            // This will only run if there is one business module enabled.
            // Once that module is activated, the remaining UI can always be disabled.
            DisableBusinessCard();
            DisableDocument();
            DisableReceipt();
            DisableTax();
        }

        #region Tab Manipulation

        private static void DisableBusinessCard()
        {
            mdiParent.RemoveContactManagerTab();
        }

        private static void DisableDocument()
        {
            mdiParent.RemoveDocumentManagerTab();
        }

        private static void DisableTax()
        {
            mdiParent.RemoveTaxManagerTab();
            // The IRS info control is hidden when either Tax or Receipt is disabled, so it shows
            // only when both are enabled.
            mdiParent.IRSINFO.Visible = false;
        }

        private static void DisableReceipt()
        {
            mdiParent.RemoveExpenseReportManagerTab();
            mdiParent.IRSINFO.Visible = false;
        }

        #endregion
    }
}
