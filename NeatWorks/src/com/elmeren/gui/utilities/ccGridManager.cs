/*
 * Maps an object type to the grid manager that owns its data tables, data views and grid views.
 * Each manager is created on first request and then kept in a static field for the rest of the
 * process. Contact-manager types resolve to ccManageContactManagerGrid instances, and expense
 * report, ElRec and digital document types resolve to ccManageDualGrids pairs, each with a
 * container side and a document side. Line-item types map to the same table, view or grid as their
 * parent type. Recycle-bin variants get their own managers, separate from the live ones, and any
 * unhandled type yields null.
 */
using com.elmeren.datamodel;
using com.elmeren.utilities;
using DevExpress.XtraGrid;
using com.elmeren.documents.lineitem;

namespace com.elmeren.gui.utilities {
    internal static class ccGridManager {
        /// <summary>
        /// Built with CMGridDescriptorManager as its form type, not ContactManagerScreen.
        /// getDataView and getGridView read this field directly instead of going through
        /// getGridManager.
        /// </summary>
        private static ccManageContactManagerGrid _contactManagerGridManager;
        /// <summary>
        /// Recycle-bin counterpart of the field above. The manager constructor attaches no
        /// selection handlers for this form type.
        /// </summary>
        private static ccManageContactManagerGrid _contactManagerRecycleBinGridManager;
        private static ccManageDualGrids _digitalDocGridManager;
        /// <summary>
        /// Holds the digital-document recycle bin, while _recycleBinGridManager holds the
        /// expense-report one. Both are requested with RecycleBin, and which one comes back depends
        /// on which getter is called.
        /// </summary>
        private static ccManageDualGrids _digitalDocRecycleBinGridManager;
        private static ccManageDualGrids _expenseReportGridManager;
        private static ccManageDualGrids _recycleBinGridManager;

        /// <summary>
        /// Returns the same instance on every call for a given type. Any type other than
        /// ContactManagerScreen or RecycleBin returns null and creates nothing.
        /// </summary>
        public static ccManageContactManagerGrid getGridManager(enumObjectTypes eObjectType) {
            if (eObjectType == enumObjectTypes.ContactManagerScreen) {
                if (_contactManagerGridManager == null) {
                    _contactManagerGridManager = new ccManageContactManagerGrid(enumObjectTypes.CMGridDescriptorManager);
                }
                return _contactManagerGridManager;
            }

            if (eObjectType == enumObjectTypes.RecycleBin) {
                if (_contactManagerRecycleBinGridManager == null) {
                    _contactManagerRecycleBinGridManager =
                        new ccManageContactManagerGrid(enumObjectTypes.RecycleBin);
                }
                return _contactManagerRecycleBinGridManager;
            }

            return null;
        }

        /// <summary>
        /// Both branches build an ExpenseReport/ElRec pair and differ only in the third argument,
        /// so the live and recycle-bin managers are distinct objects over the same two object
        /// types.
        /// </summary>
        public static ccManageDualGrids getManageDualGrids(enumObjectTypes eObjectTypes) {
            if (eObjectTypes == enumObjectTypes.ExpenseReport) {
                if (_expenseReportGridManager == null) {
                    _expenseReportGridManager
                        = new ccManageDualGrids(enumObjectTypes.ExpenseReport, enumObjectTypes.ElRec, enumObjectTypes.ExpenseReport);
                }
                return _expenseReportGridManager;
            }
            if (eObjectTypes == enumObjectTypes.RecycleBin) {
                if (_recycleBinGridManager == null) {
                    _recycleBinGridManager = new ccManageDualGrids(enumObjectTypes.ExpenseReport, enumObjectTypes.ElRec, enumObjectTypes.RecycleBin);
                }
                return _recycleBinGridManager;
            }
            // DigitalDocContainer is forwarded, so it shares the instance held by
            // getManageDualDDGrids. RecycleBin never reaches that method from here, because the
            // expense-report branch above answers it first.
            if (eObjectTypes == enumObjectTypes.DigitalDocContainer) {
                return getManageDualDDGrids(eObjectTypes);
            }
            return null;

        }

        /// <summary>
        /// Passing RecycleBin here returns the digital-document recycle-bin manager, not the
        /// expense-report one that getManageDualGrids returns for the same value.
        /// </summary>
        public static ccManageDualGrids getManageDualDDGrids(enumObjectTypes eObjectTypes) {
            if (eObjectTypes == enumObjectTypes.DigitalDocContainer) {
                if (_digitalDocGridManager == null) {
                    _digitalDocGridManager
                        = new ccManageDualGrids(enumObjectTypes.DigitalDocContainer, enumObjectTypes.DigitalDoc, enumObjectTypes.DigitalDocContainer);
                }
                return _digitalDocGridManager;
            }
            if (eObjectTypes == enumObjectTypes.RecycleBin) {
                if (_digitalDocRecycleBinGridManager == null) {
                    _digitalDocRecycleBinGridManager
                        = new ccManageDualGrids(enumObjectTypes.DigitalDocContainer, enumObjectTypes.DigitalDoc, enumObjectTypes.RecycleBin);
                }
                return _digitalDocRecycleBinGridManager;
            }
            return null;

        }

        /// <summary>
        /// First picks the manager, then its container or document side. For example, ElRecLineItem
        /// goes to getManageDualGrids(ExpenseReport) and takes DocumentDataTable. Calling this
        /// creates the manager if it does not exist yet, and unlisted types return null.
        /// </summary>
        public static ccDataTable getDataTable(enumObjectTypes eObjectTypes) {
            switch (eObjectTypes) {
                case enumObjectTypes.ContactLineItem:
                    // Contact-manager tables are keyed here by line-item types, while getDataView
                    // and getGridView key the same managers by Contact, RecycleBinContact and
                    // ActionItem.
                    return getGridManager(enumObjectTypes.ContactManagerScreen).ContainerDataTable;

                case enumObjectTypes.RecycleBinContactLineItem:
                    return getGridManager(enumObjectTypes.RecycleBin).ContainerDataTable;

                case enumObjectTypes.ActionItemLineItem:
                    return getGridManager(enumObjectTypes.ContactManagerScreen).DocumentDataTable;
         
                case enumObjectTypes.ExpenseReport:
                case enumObjectTypes.ExpenseReportLineItem:
                    return getManageDualGrids(enumObjectTypes.ExpenseReport).ContainerDataTable;
                case enumObjectTypes.ElRec:
                case enumObjectTypes.ElRecLineItem:
                    return getManageDualGrids(enumObjectTypes.ExpenseReport).DocumentDataTable;

                case enumObjectTypes.RecycleBinExpenseReport:
                case enumObjectTypes.RecycleBinExpenseReportLineItem:
                    return getManageDualGrids(enumObjectTypes.RecycleBin).ContainerDataTable;

                case enumObjectTypes.RecycleBinElRec:
                case enumObjectTypes.RecycleBinElRecLineItem:
                    return getManageDualGrids(enumObjectTypes.RecycleBin).DocumentDataTable;

                case enumObjectTypes.DigitalDocContainer:
                case enumObjectTypes.DigitalDocContainerLineItem:
                    return getManageDualDDGrids(enumObjectTypes.DigitalDocContainer).ContainerDataTable;

                case enumObjectTypes.DigitalDoc:
                case enumObjectTypes.DigitalDocLineItem:
                    return getManageDualDDGrids(enumObjectTypes.DigitalDocContainer).DocumentDataTable;

                case enumObjectTypes.RecycleBinDigitalDocContainer:
                case enumObjectTypes.RecycleBinDigitalDocContainerLineItem:
                    return getManageDualDDGrids(enumObjectTypes.RecycleBin).ContainerDataTable;

                case enumObjectTypes.RecycleBinDigitalDoc:
                case enumObjectTypes.RecycleBinDigitalDocLineItem:
                    return getManageDualDDGrids(enumObjectTypes.RecycleBin).DocumentDataTable;
            }

            return null;
        }


        /// <summary>
        /// Follows the same mapping as getDataTable but returns the filtered views. The contact
        /// cases read the static fields directly instead of calling getGridManager, so they rely on
        /// getGridManager having already created the matching manager.
        /// </summary>
        public static ccDataView getDataView(enumObjectTypes eObjectTypes) {

            switch (eObjectTypes) {
                case enumObjectTypes.Contact:
                    return _contactManagerGridManager.ContainerDataView;
                case enumObjectTypes.RecycleBinContact:
                    return _contactManagerRecycleBinGridManager.ContainerDataView;

                case enumObjectTypes.ActionItem:
                    return _contactManagerGridManager.DocumentDataView;

                case enumObjectTypes.ExpenseReport:
                case enumObjectTypes.ExpenseReportLineItem:
                    return getManageDualGrids(enumObjectTypes.ExpenseReport).ContainerDataView;

                case enumObjectTypes.ElRec:
                case enumObjectTypes.ElRecLineItem:
                    return getManageDualGrids(enumObjectTypes.ExpenseReport).DocumentDataView;

                case enumObjectTypes.RecycleBinExpenseReport:
                case enumObjectTypes.RecycleBinExpenseReportLineItem:
                    return getManageDualGrids(enumObjectTypes.RecycleBin).ContainerDataView;

                // For example, RecycleBinElRecLineItem resolves to the manager built as
                // (ExpenseReport, ElRec, RecycleBin) and takes its document-side view.
                case enumObjectTypes.RecycleBinElRec:
                case enumObjectTypes.RecycleBinElRecLineItem:
                    return getManageDualGrids(enumObjectTypes.RecycleBin).DocumentDataView;

                case enumObjectTypes.DigitalDocContainer:
                case enumObjectTypes.DigitalDocContainerLineItem:
                    return getManageDualDDGrids(enumObjectTypes.DigitalDocContainer).ContainerDataView;

                case enumObjectTypes.DigitalDoc:
                case enumObjectTypes.DigitalDocLineItem:
                    return getManageDualDDGrids(enumObjectTypes.DigitalDocContainer).DocumentDataView;

                case enumObjectTypes.RecycleBinDigitalDocContainer:
                case enumObjectTypes.RecycleBinDigitalDocContainerLineItem:
                    return getManageDualDDGrids(enumObjectTypes.RecycleBin).ContainerDataView;

                case enumObjectTypes.RecycleBinDigitalDoc:
                case enumObjectTypes.RecycleBinDigitalDocLineItem:
                    return getManageDualDDGrids(enumObjectTypes.RecycleBin).DocumentDataView;

            }

            return null;
        }

        /// <summary>
        /// Uses the same mapping as getDataView but returns the grid view. The Contact,
        /// RecycleBinContact and ActionItem cases have the same precondition on getGridManager.
        /// </summary>
        public static ccGridView getGridView(enumObjectTypes eObjectTypes) {

            switch (eObjectTypes) {
                case enumObjectTypes.Contact:
                    return _contactManagerGridManager.ContainerGridView;
                case enumObjectTypes.RecycleBinContact:
                    return _contactManagerRecycleBinGridManager.ContainerGridView;

                case enumObjectTypes.ActionItem:
                    return _contactManagerGridManager.DocumentGridView;

                case enumObjectTypes.ExpenseReport:
                case enumObjectTypes.ExpenseReportLineItem:
                    return getManageDualGrids(enumObjectTypes.ExpenseReport).ContainerGridView;

                case enumObjectTypes.ElRec:
                case enumObjectTypes.ElRecLineItem:
                    return getManageDualGrids(enumObjectTypes.ExpenseReport).DocumentGridView;

                case enumObjectTypes.RecycleBinExpenseReport:
                case enumObjectTypes.RecycleBinExpenseReportLineItem:
                    return getManageDualGrids(enumObjectTypes.RecycleBin).ContainerGridView;

                case enumObjectTypes.RecycleBinElRec:
                case enumObjectTypes.RecycleBinElRecLineItem:
                    return getManageDualGrids(enumObjectTypes.RecycleBin).DocumentGridView;

                case enumObjectTypes.DigitalDocContainer:
                case enumObjectTypes.DigitalDocContainerLineItem:
                    return getManageDualDDGrids(enumObjectTypes.DigitalDocContainer).ContainerGridView;

                case enumObjectTypes.DigitalDoc:
                case enumObjectTypes.DigitalDocLineItem:
                    return getManageDualDDGrids(enumObjectTypes.DigitalDocContainer).DocumentGridView;

                case enumObjectTypes.RecycleBinDigitalDocContainer:
                case enumObjectTypes.RecycleBinDigitalDocContainerLineItem:
                    return getManageDualDDGrids(enumObjectTypes.RecycleBin).ContainerGridView;

                case enumObjectTypes.RecycleBinDigitalDoc:
                case enumObjectTypes.RecycleBinDigitalDocLineItem:
                    return getManageDualDDGrids(enumObjectTypes.RecycleBin).DocumentGridView;

            }

            // Reached for every type without a case above, including the contact line-item types
            // that getDataTable does accept.
            return null;
        }

    }


}
