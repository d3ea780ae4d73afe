/*
 * Container columns number from 0: DigitalDocContainerID is 0, Deleted is 21 and LAST_ELEMENT is
 * 22, the count of members before it. Inserting a member shifts every later value.
 */
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.documents.image;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.documents.lineitem
{
    public enum enumDigitalDocContainerLineItem_TableColumns
    {
        DigitalDocContainerID
        ,UserID
        ,CabinetNameId
        ,DrawerNameId
        ,ContainerName
        ,StartPeriod
        ,EndPeriod
        ,ClientNameId
        ,ProjectNameId
        ,LocationNameId
        ,PurposeNameId
        ,UserBool1
        ,UserBool2
        ,DigDocConUserLookup1Id
        ,DigDocConUserLookup2Id
        ,UserText1
        ,UserText2
        ,DateSent
        ,HasComments
        ,DateCreated
        ,DateModified
        ,Deleted
        ,LAST_ELEMENT
    }
}
