/*
 * Describes a folder type and three FolderInfoFieldDetail entries, Field1 to Field3, all
 * read-only.
 */
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using com.elmeren.containers;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.containers
{
    internal interface IFolderInfoFormatter
    {
        enumObjectTypes FolderType { get;}

        FolderInfoFieldDetail Field1 { get;}

        FolderInfoFieldDetail Field2 { get;}

        FolderInfoFieldDetail Field3 { get;}
    }
}
