/*
 * Names the pages of the local help file that HelpPresenter.ShowHelpTopic can open, with one
 * shared static instance for each screen or feature. Because the constructor is private, these
 * fields are the only topics, and each Url is passed unchanged as the HelpNavigator.Topic
 * argument.
 */
namespace MiraTro.Components.Help
{
    public class HelpTopic
    {
        /// <summary>
        /// The setter is public and the instances are shared statics, so assigning a Url changes
        /// the page for every caller that uses that topic.
        /// </summary>
        public string Url { get; set; }

        private HelpTopic(string url)
        {
            Url = url;
        }

        /// <summary>
        /// This topic and Inbox_MovingImagePositions open the same page but are distinct objects,
        /// so changing one's Url leaves the other alone.
        /// </summary>
        public static readonly HelpTopic AllOrgs_MovingImagePositions = new HelpTopic(@"changingtheorderofmultiple.htm");

        public static readonly HelpTopic BCO = new HelpTopic(@"UsingBizCardOrganizer.htm");
        public static readonly HelpTopic BCO_ContactSyncChoosing = new HelpTopic(@"choosingplaxoormsoutlook.htm");
        public static readonly HelpTopic BCO_ContactSyncOutlook = new HelpTopic(@"exchangingcontactswithms.htm");
        public static readonly HelpTopic BCO_ContactSyncPlaxo = new HelpTopic(@"ExchangingContactswithPlaxo.htm");
        public static readonly HelpTopic BCO_ExportingMultipleToVCard = new HelpTopic(@"exchangingcontactsusingv.htm");
        public static readonly HelpTopic BCO_ExportingToCsv = new HelpTopic(@"exportingtocsvcomma2.htm");
        public static readonly HelpTopic BCO_ExportingToPdfRtf = new HelpTopic(@"ExportingContactstoPDFor.htm");
        public static readonly HelpTopic BCO_Printing = new HelpTopic(@"PrintingaContact.htm");
        public static readonly HelpTopic BCO_Sorting = new HelpTopic(@"sortingthecontactsgrid.htm");

        /// <summary>
        /// Both restore topics open the same page, so the dialog and its tips link show identical
        /// help.
        /// </summary>
        public static readonly HelpTopic DatabaseRestoreWarningDialog = new HelpTopic("RestoringtheDB.htm");
        public static readonly HelpTopic DatabaseRestoreWarningDialogTipsLink = new HelpTopic("RestoringtheDB.htm");

        /// <summary>
        /// Page names differ in letter case across topics, such as MultSortOrder3.htm here and
        /// multiplesortorder.htm for RO_SortingReceipts; each is passed exactly as written.
        /// </summary>
        public static readonly HelpTopic DO = new HelpTopic(@"Sec7UsingDocOrg.htm");
        public static readonly HelpTopic DO_ExportingToRtfPdfHtml = new HelpTopic(@"ExportingDocstoOtherFormatTypes.htm");
        public static readonly HelpTopic DO_Printing = new HelpTopic(@"printingdocuments.htm");
        public static readonly HelpTopic DO_Sorting = new HelpTopic(@"MultSortOrder3.htm");

        /// <summary>
        /// This name carries an escape sequence, while QS_ADF_ScannerCalibration contains literal
        /// spaces. ShowHelpTopic alters neither before handing it to the help system.
        /// </summary>
        public static readonly HelpTopic Inbox = new HelpTopic("Using%20the%20Inbox.htm");
        public static readonly HelpTopic Inbox_AdjustImageDialog = new HelpTopic("UsingAdjustImage.htm");
        public static readonly HelpTopic Inbox_MovingImagePositions = new HelpTopic(@"changingtheorderofmultiple.htm");

        public static readonly HelpTopic MainMenu_ScanningImagingTroubleshooter = new HelpTopic(@"scanningtroubleshooter.htm");

        public static readonly HelpTopic Personalize_AutoBackup = new HelpTopic(@"DatabaseBackupOptions.htm");
        public static readonly HelpTopic Personalize_ColumnsAndFieldNames = new HelpTopic(@"ModifyingColorFieldName.htm");
        public static readonly HelpTopic Personalize_ExportMaps = new HelpTopic(@"creatinganexcelmap.htm");
        /// <summary>
        /// With an empty Url, ShowHelpTopic treats this topic like a null one. It opens the help
        /// file at its default page, or the online help when the file is missing.
        /// </summary>
        public static readonly HelpTopic Personalize_FolderSelection = new HelpTopic(@"");
        public static readonly HelpTopic Personalize_ListManagement = new HelpTopic(@"editingvendornamesandother.htm");
        public static readonly HelpTopic Personalize_ListManagementTaxCategories = new HelpTopic(@"ShowingaTaxCat.htm");
        public static readonly HelpTopic Personalize_PersonalDetails = new HelpTopic(@"modifyingtheuserprofile.htm");
        public static readonly HelpTopic Personalize_UserRules = new HelpTopic(@"understandinguserrules.htm");

        public static readonly HelpTopic QS_ScannerCalibration = new HelpTopic(@"calibration.htm");
        public static readonly HelpTopic QS_ADF_ScannerCalibration = new HelpTopic(@"Calibrating the ADF Scanner.htm");
        public static readonly HelpTopic QS_ScannerCalibration_TroubleshooterLink = new HelpTopic(@"scanningtroubleshooter.htm");
        public static readonly HelpTopic QS_ScannerCleaning = new HelpTopic(@"CleaningtheMiraTro.htm");

        public static readonly HelpTopic RO = new HelpTopic(@"section3workingwith.htm");
        public static readonly HelpTopic RO_CreatingFolderReports = new HelpTopic(@"RunningaReport2.htm");
        public static readonly HelpTopic RO_CreatingReceiptReports = new HelpTopic(@"RunningaReport.htm");
        public static readonly HelpTopic RO_ExportingToExcel = new HelpTopic(@"ExportingtoanExcelMap.htm");
        public static readonly HelpTopic RO_ExportingToMsMoney = new HelpTopic(@"ExportingOFXFilestoMS.htm");
        /// <summary>
        /// This topic and the next share one page, and the two after them share another; each is
        /// still a separate object.
        /// </summary>
        public static readonly HelpTopic RO_ExportingToQuickBooksDirect = new HelpTopic(@"ExportingtoQuickBooks.htm");
        public static readonly HelpTopic RO_ExportingToQuickBooksIif = new HelpTopic(@"ExportingtoQuickBooks.htm");
        public static readonly HelpTopic RO_ExportingToQuicken = new HelpTopic(@"exportingqiffilestoquicken2.htm");
        public static readonly HelpTopic RO_ExportingToQuicken_ManageQuickenAccounts = new HelpTopic(@"exportingqiffilestoquicken2.htm");
        public static readonly HelpTopic RO_ExportingToRtfPdfHtml = new HelpTopic(@"importingreceipts.htm");
        public static readonly HelpTopic RO_Printing = new HelpTopic(@"PrintingaReceiptRow.htm");
        public static readonly HelpTopic RO_SortingFolders = new HelpTopic(@"multiplesortorder2.htm");
        public static readonly HelpTopic RO_SortingReceipts = new HelpTopic(@"multiplesortorder.htm");
        public static readonly HelpTopic RO_SplittingAReceipt = new HelpTopic(@"splittingareceiptinto.htm");
        /// <summary>
        /// This topic reuses the page of Personalize_ListManagementTaxCategories, and its
        /// ChangeListType companion reuses the page of Personalize_ListManagement.
        /// </summary>
        public static readonly HelpTopic RO_TaxCategoryShowHide = new HelpTopic(@"ShowingaTaxCat.htm");
        public static readonly HelpTopic RO_TaxCategoryShowHide_ChangeListType = new HelpTopic(@"editingvendornamesandother.htm");

        public static readonly HelpTopic ROandDO_AssigningTaxCategoriesToMultiple = new HelpTopic(@"ManuallyAssignMultRowstoNewCat.htm");
        public static readonly HelpTopic ROandDO_CombiningReceiptsOrDocuments = new HelpTopic(@"combiningdocuments.htm");
        public static readonly HelpTopic ROandDO_EmailingAFolder = new HelpTopic(@"EmailingaFolder.htm");
        public static readonly HelpTopic ROandDO_ExportingMultipleItems = new HelpTopic(@"sharingexportingfolders.htm");
        public static readonly HelpTopic ROandDO_ExportingToCsv = new HelpTopic(@"ExportingtoCSVComma.htm");

        /// <summary>
        /// All five troubleshooter page topics open ScannerDriversTroubleshooting.htm.
        /// QS_ScannerCalibration_TroubleshooterLink and MainMenu_ScanningImagingTroubleshooter
        /// share scanningtroubleshooter.htm instead.
        /// </summary>
        public static readonly HelpTopic ScannerTroubleshooter_CalibratePage = new HelpTopic(@"ScannerDriversTroubleshooting.htm");
        public static readonly HelpTopic ScannerTroubleshooter_ConnectPage = new HelpTopic(@"ScannerDriversTroubleshooting.htm");
        public static readonly HelpTopic ScannerTroubleshooter_DisconnectPage = new HelpTopic(@"ScannerDriversTroubleshooting.htm");
        public static readonly HelpTopic ScannerTroubleshooter_DriverConfigurePage = new HelpTopic(@"ScannerDriversTroubleshooting.htm");
        public static readonly HelpTopic ScannerTroubleshooter_DriverTroubleshooterPage = new HelpTopic(@"ScannerDriversTroubleshooting.htm");

        /// <summary>
        /// Each TO topic names its own page, and none of these pages is shared with another topic.
        /// </summary>
        public static readonly HelpTopic TO = new HelpTopic(@"Sec6TaxOrg.htm");
        public static readonly HelpTopic TO_EmailingTaxReports = new HelpTopic(@"EmailingaTaxReport.htm");
        public static readonly HelpTopic TO_PrintingOrExportingTaxReports = new HelpTopic(@"ExportingorPrintingMultReports.htm");
    }
}
