using com.elmeren.datamodel;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.gui.utilities
{
    /// <summary>
    /// The two grids of a manager screen, folders or contacts on top and their documents below,
    /// each a table of rows, the view the grid shows of it and the grid view itself.
    /// </summary>
    internal abstract class acManageGrids
    {
        /// <summary>
        /// The parts of one grid as setupGrid builds them.
        /// </summary>
        protected class GridDataHolder
        {
            public ccDataTable DataTable;
            public ccDataView DataView;
            public ccGridView GridView;
        }

        /// <summary>
        /// Builds a grid of the given kind for the given form: a table with a column per
        /// descriptor of the kind, a view of it, and the grid view on that view, bound to the
        /// container cache of the kind.
        /// </summary>
        protected GridDataHolder setupGrid(enumObjectTypes eObjectType, enumObjectTypes eFormType)
        {
            ccGridDescriptorManager oDescriptorManager = ccObjectManager.getGridDescriptorManager(eObjectType);
            GridDataHolder oHolder = new GridDataHolder();
            oHolder.DataTable = new ccDataTable(oDescriptorManager);
            oHolder.DataView = new ccDataView(oHolder.DataTable);
            oHolder.GridView = new ccGridView(eObjectType, oDescriptorManager, eFormType,
                ccObjectManager.getContainerCache(eObjectType), null, oHolder.DataView);
            return oHolder;
        }

        public abstract ccGridView ContainerGridView { get; }
        public abstract ccDataTable ContainerDataTable { get; }
        public abstract ccDataView ContainerDataView { get; }
        public abstract numberOfRowsChangedDelegate numberOfRowsChangedDelegateTop { set; }

        public abstract ccGridView DocumentGridView { get; }
        public abstract ccDataTable DocumentDataTable { get; }
        public abstract ccDataView DocumentDataView { get; }

        /// <summary>
        /// Empties both grids.
        /// </summary>
        public abstract void clearAll();

        /// <summary>
        /// Forgets a container that is no longer shown on top.
        /// </summary>
        public abstract void removeFromCurrentTopIDList(ccID oID);
    }
}
