/*
 * Holds the XML namespace used by the XML serialization attributes, and the struct carries that
 * namespace on its own XmlType attribute.
 */
using System.Xml.Serialization;
namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config
{

    [System.Xml.Serialization.XmlRootAttribute]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "XsdConstants", Namespace = Ns)]
    [System.SerializableAttribute]
    public struct XsdConstants
    {

        /// <summary>
        /// Declared const so that it can serve as an attribute argument, as the XmlType attribute
        /// above does.
        /// </summary>
        internal const string
            Ns = "ElmeRen.Core.Utilities";
    }
}
