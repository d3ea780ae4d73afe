/*
 * Struct whose only member is the XML namespace constant that its own XmlType attribute uses.
 */
using System;
using System.Xml.Serialization;

namespace MiraTro.Components.Config
{
    [Serializable, XmlType(TypeName="XsdConstants", Namespace=Ns), XmlRoot]
    public struct XsdConstants
    {
        internal const string Ns = "ElmeRen.Core.Utilities";
    }
}
