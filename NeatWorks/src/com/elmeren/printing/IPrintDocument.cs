using com.elmeren.datamodel;
using com.elmeren.gui.forms;
using com.elmeren.containers;
using System.Collections;

namespace com.elmeren.printing
{
    /// <summary>
    /// All main views that support printing will implement this interface
    /// </summary>
    internal interface IPrintDocument
    {
        /// <summary>
        /// Descriptors that give the columns for printing grids, forms and containers.
        /// </summary>
        ccGridDescriptorManager getGridDescriptorManager();
        ccGridDescriptorManager getFormDescriptorManager();
        ccGridDescriptorManager getContainerDescriptorManager();

        //returns selected docs, or all docs if none selected
        ccDataView getDataView(bool bSelected);

        /// <summary>
        /// When bSelected is true only the selected records come back, otherwise all of them.
        /// </summary>
        ArrayList getElRecs(bool bSelected);

        acContainer getFocusedContainer();
    }
}
