/*
 * Contact columns number from 0 in declaration order. The five slots PhoneID1 to PhoneID5 sit at
 * 10 to 14, DatabaseName is 29, and LAST_ELEMENT is 30, the count of members before it. Any
 * insertion shifts every later value.
 */
using com.elmeren.containers;
using com.elmeren.utilities;
using MiraTro.QuickScanBroker;
using com.elmeren.datamodel;
using com.elmeren.database.factories;
using com.elmeren.documents.lineitem;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.documents.lineitem
{
    public enum enumContactLineItem_TableColumns
    {
        ContactID
        ,PrefixId
        ,FirstName
        ,MiddleName
        ,LastName
        ,SuffixId
        ,DisplayName
        ,TitleId
        ,Company
        ,AddressID
        ,PhoneID1
        ,PhoneID2
        ,PhoneID3
        ,PhoneID4
        ,PhoneID5
        ,EmailID
        ,UrlID
        ,ProjectNameId
        ,ClientNameId
        ,MeetingPointId
        ,ContactTypeId
        ,DateCreated
        ,DateModified
        ,Deleted
        ,Other
        ,UserID
        ,IsPublic
        ,ColumnComments
        ,Favorite
        ,DatabaseName
        ,LAST_ELEMENT
    }
}
