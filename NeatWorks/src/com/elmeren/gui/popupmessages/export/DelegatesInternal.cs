using System.Collections;
using com.elmeren.utilities;

namespace com.elmeren.gui.popupmessages.export
{
    /// <summary>
    /// Used to update the reference to the current filed name mapping.
    /// </summary>
    /// <param name="htCurrentDestinationMap">the export column mapping for the appropriate doc type</param>
    /// <param name="eColumnMappingType">document type of the returned mapping</param>
    internal delegate void updateDestinationMapDelegate(System.Collections.Hashtable htCurrentDestinationMap, DocumentType eColumnMappingType);
}
