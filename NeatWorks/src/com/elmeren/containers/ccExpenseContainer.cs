/*
 * Declares two public enums, one for container change actions and one for the financial
 * container's column positions.
 */
using com.elmeren.utilities;
using com.elmeren.datamodel;
using com.elmeren.gui.utilities;
using com.elmeren.utilities.interfaces;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.containers
{
    /// <summary>
    /// Values run 0 to 2, so a default value reads as ContainerDeleted.
    /// </summary>
    public enum enumContainerAction { ContainerDeleted , DocumentDeleted , DocumentAdded }

    public enum enumFinancialContainer_TableColumns {
        /// <summary>
        /// Members number from 0 in order, so LAST_ELEMENT is 18, the count before it; inserting a
        /// member shifts every later value.
        /// </summary>
        FinancialContainerID    
        ,UserID                 
        ,UserProfileID          
        ,Deleted                
        ,ProjectNameId          
        ,ClientNameId           
        ,LocationNameId         
        ,PurposeNameId          
        ,StartPeriod            
        ,EndPeriod              
        ,DateSubmitted          
        ,ERName                 
        ,LastTimeViewed         
        ,DateCreated            
        ,DateModified           
        ,ColumnComments         
        ,CabinetNameId          
        ,DrawerNameId           
        , LAST_ELEMENT }
}
