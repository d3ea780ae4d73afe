/*
 * Digital document columns number from 0. DigitalDocID is 0, DigitalDocContainerID is 1 (the name
 * that is column 0 of the container enum), DatabaseName is 29, and LAST_ELEMENT is 30, the count
 * before it. Inserting a member shifts every later value.
 */
using com.elmeren.database.factories;
using com.elmeren.datamodel;
using com.elmeren.documents.image;
using com.elmeren.gui.utilities;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.documents.lineitem
{
    public enum enumDigitalDocLineItem_TableColumns
    {
        DigitalDocID
        ,DigitalDocContainerID
        ,UserID
        ,DocTitle
        ,ExpenseCategoryId
        ,DigitalDocTypeId
        ,ActionTypeId
        ,ClientNameId
        ,ProjectNameId
        ,DigitalDocTopicId
        ,AuthorId
        ,ReceivedFromId
        ,SentToId
        ,Personal
        ,Billable
        ,UserDate1
        ,UserBool1
        ,UserBool2
        ,DigDocUserLookup1Id
        ,DigDocUserLookup2Id
        ,UserText1
        ,UserText2
        ,DateSent
        ,DocDate
        ,TaxScheduleId
        ,HasComments
        ,DateCreated
        ,DateModified
        ,Deleted
        ,DatabaseName
        ,LAST_ELEMENT
    }
}
