/*
 * Fills an Excel workbook, opened from a template through COM interop, with the receipts in a
 * document list. One row per receipt goes on a data sheet, and each receipt's images and comments
 * are laid out as grids of blocks on two further sheets. doExport is the entry point: it stores
 * its arguments in fields, opens Excel and the three sheets, writes column headers, inserts rows,
 * then writes user profile values, expense report values and receipt rows in that order. The
 * helpers share row and column cursors held in fields, so their call order decides where each
 * value lands. The workbook is saved only through cleanUpReferences, which asks for a file name
 * and then quits Excel.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.documents.lineitem.comment;
using com.elmeren.gui.forms;
using com.elmeren.gui.popupmessages;
using com.elmeren.state;
using com.elmeren.utilities.exceptions;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using MiraTro.Components.Branding;


namespace com.elmeren.utilities.export
{
    class ccExcelUtility : IDisposable
    {
        /// <summary>
        /// Base name of the temporary image files; a running image counter is appended, so names
        /// run NR_Image_Name10.tiff, NR_Image_Name11.tiff and so on.
        /// </summary>
        private const string TEMP_IMAGE_NAME = "NR_Image_Name1"; 
        const string sTotalAmount = "TotalAmount";
        /// <summary>
        /// Lowest Excel major version setupWorkBook accepts; the major version is the part of
        /// Excel's version string before the first dot.
        /// </summary>
        const int MinExcelVersion = 9;
        /// <summary>
        /// Major version from which SaveWorkBook offers the .xlsx format instead of .xls.
        /// </summary>
        const int StartVersionOfXlsxFormat = 12;
        /// <summary>
        /// Separates column from row in the "column,row" map values used for user profile and
        /// expense report fields.
        /// </summary>
        const char cSEPARATOR = ',';

        private ccGridDescriptorManager oGridDescriptorManager;
        private ccGridDescriptorManager oUPGridDescriptorManager;
        private ccGridDescriptorManager oERGridDescriptorManager;
        private acContainer oERContainer;
        private List<acDocument> lstDocuments;

        // keeps up with the current row on the spreadsheet.  used by all helper functions.
        private ccExcelMap oExcelMap;
        /// <summary>
        /// Row number, kept as text, of the data-sheet row being filled; it starts at the map's
        /// starting row and goes up by one per receipt.
        /// </summary>
        private string sRowToMapData;
        /// <summary>
        /// Top row and left column, as text, of the slot where the next image is placed on the
        /// image sheet.
        /// </summary>
        private string sCurrentRow;
        private string sCurrentCol;
        /// <summary>
        /// Images placed in the current row of image slots; when it reaches the map's images per
        /// row, the cursor wraps to the next row of slots.
        /// </summary>
        private int iImagesWrittenInRow;

        // comment stuff:
        private string sBaseRow_Comments;
        /// <summary>
        /// Column of the comment block now being filled; columns are moved by character code, so
        /// they are handled as one letter.
        /// </summary>
        private string sBaseCol_Comments;
        private string sCurrentRow_Comments;
        /// <summary>
        /// Last sheet row used by comment blocks; it sets where the next row of blocks begins and
        /// where formatCommentData stops.
        /// </summary>
        private string sEndRow_Comments;
        /// <summary>
        /// Comment blocks placed in the current row of blocks, counted across the expense report
        /// and all receipts.
        /// </summary>
        private int iCommentsWrittenInRow;
        /// <summary>
        /// Set once any comment is written, so the comment sheet is only formatted when it has
        /// content.
        /// </summary>
        private bool bFormatCommentSheet;

        // main excel classes
        private Excel.Application   oExcel;
        private Excel.Workbooks     oWorkBooks;
        private Excel._Workbook     oBook;
        private Excel.Sheets        oWorkSheets;
        private Excel._Worksheet    oSheet_Elrecs;
        private Excel._Worksheet    oSheet_Images;
        private Excel._Worksheet    oSheet_Comments;

        private int iTotalImageCount;
        
        #region Public Methods and Properties

        /// <summary>
        /// Goes through all the receipts and uses the excel mapping to export the values and associate the images and comments.
        /// </summary>
        public void doExport(ccGridDescriptorManager oGridDescriptorManager, List<acDocument> lstDocuments, ccGridDescriptorManager oUPGridDescriptorManager, 
                             ccGridDescriptorManager oERGridDescriptorManager, acContainer oERContainer, ccExcelMap oExcelMap)
        {
            // Any failure goes through cleanUpReferences before being rethrown, so Excel is not
            // left running; note that cleanup still offers to save the partial workbook.
            try
            {
                this.oGridDescriptorManager = oGridDescriptorManager;
                this.oUPGridDescriptorManager = oUPGridDescriptorManager;
                this.oERGridDescriptorManager = oERGridDescriptorManager;
                this.oERContainer = oERContainer;
                this.lstDocuments = lstDocuments;
                this.oExcelMap = oExcelMap;
                
                // The image and comment mappings are set up before the workbook opens, since the
                // export steps read their positions and increments from the map.
                oExcelMap.setUpImageMapping();
                oExcelMap.setUpCommentMapping();
                iCommentsWrittenInRow = 0;
                setupWorkBook();
                // Data rows begin at the starting row; exportColumnHeaders moves this down one row
                // when it writes headers.
                sRowToMapData = oExcelMap.StartingRow.ToString();

                exportColumnHeaders(oSheet_Elrecs);
                // Rows are inserted after the header row is settled, so the copies are taken from
                // the first data row.
                insertRows(oSheet_Elrecs);

                exportUserProfile(oSheet_Elrecs);
                // The expense report is exported before the receipts because it sets the comment
                // block cursor and writes the first comment block.
                exportExpenseReport(oSheet_Elrecs);

                exportElrecs(oSheet_Elrecs);
                oSheet_Elrecs.Activate();
            } 
            catch(Exception) 
            {
                cleanUpReferences();
                throw;
            }
        }


        /// <summary>
        /// Releases the sheets, saves the workbook through the save dialog, closes the workbook
        /// collection and quits Excel. It runs from Dispose and from the doExport failure path.
        /// </summary>
        private void cleanUpReferences() 
        {
            // make sure the app and workbooks are closed.
            oWorkSheets     = null;
            oSheet_Elrecs   = null;
            oSheet_Images   = null;
            oSheet_Comments = null;

            if (oBook != null) 
            {
                try
                {
                    // If saving throws, oBook is nulled first so the recursive call skips the save
                    // and goes on to close the workbooks and quit Excel before the exception is
                    // rethrown.
                    SaveWorkBook(oBook);
                }
                catch (Exception)
                {
                    oBook = null;
                    cleanUpReferences();
                    throw;
                }
                oBook = null;
            }

            if (oWorkBooks != null) 
            {
                try 
                {
                    // Errors from closing are swallowed so Excel is still quit afterwards.
                    oWorkBooks.Close();
                }
                catch (Exception)
                {  
                }
                oWorkBooks = null;
            }

            if (oExcel != null) 
            {
                oExcel.Quit();
                oExcel = null;
            }
            // Frees the released COM references once they are dropped.
            ccGeneralUtil.CollectMemory();
        }


        #endregion Public Methods and Properties
    

        /// <summary>
        /// Starts a new Excel instance, checks its version, opens a workbook based on the template,
        /// and looks up the data, image and comment sheets by the names in the map.
        /// </summary>
        public void setupWorkBook()        
        {            
            // Records which sheet lookup is under way, so a failed lookup can name the missing
            // sheet.
            string sCurrentSheet = null;
            try
            {
                oExcel       = new Excel.Application();

                //Get the version of Excel and make sure it's not 
                //something incompatible with the application.
                int iExcelMajorVersion = int.Parse(oExcel.Version.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);
                if (iExcelMajorVersion < MinExcelVersion)
                {
                    throw new Exception("Application does not support the current version of Microsoft Excel installed. \nCurrent Version: " + oExcel.Version);
                }

                
                oWorkBooks   = oExcel.Workbooks;
                // Adding a workbook with the template name creates a new unsaved workbook based on
                // that file, not the template itself.
                oBook        = oWorkBooks.Add(oExcelMap.TemplateName);
                oWorkSheets  = oBook.Worksheets;

                // make sure all the sheets exist.
                sCurrentSheet = oExcelMap.ElRecSheetId;
                oSheet_Elrecs = (Excel._Worksheet)oWorkSheets.get_Item(oExcelMap.ElRecSheetId);

                sCurrentSheet = oExcelMap.ImageSheetId;
                oSheet_Images = (Excel._Worksheet)oWorkSheets.get_Item(oExcelMap.ImageSheetId);

                sCurrentSheet = oExcelMap.CommentSheetId;
                oSheet_Comments = (Excel._Worksheet)oWorkSheets.get_Item(oExcelMap.CommentSheetId);
                
            } 
            catch (System.Runtime.InteropServices.COMException oComException) 
            {
                // Each known COM error code becomes a ccExcelExportException whose message matches
                // the case; any other COM error gets a generic message.
                if (oComException.ErrorCode == unchecked((int)0x800A03EC)) 
                {
                    throw new ccExcelExportException(oComException, oExcelMap.TemplateName + " could not be found.  Please use GUI tool to correct the spelling of the file name and verify that the file location is correct.");
                }

                if (oComException.ErrorCode == unchecked((int)0x8002000B)) 
                {
                    throw new ccExcelExportException(oComException, sCurrentSheet + " does not exist.  Please verify that the sheet names for your Excel Map are correct.");
                }
                
                if (oComException.ErrorCode == unchecked((int)-2147221164)) 
                {
                    throw new ccExcelExportException(oComException, sCurrentSheet + "Microsoft Excel must be installed.");
                }

                throw new ccExcelExportException(oComException, "Some type of generic message - need to define this.");               
            }            
        }


        /// <summary>
        /// Inserts one copy of the first data row per document above that row, so every receipt
        /// gets a row that carries the template row's formatting and formulas.
        /// </summary>
        private void insertRows(Excel._Worksheet a_oSheet)
        {            
            Excel.Range oRange      = null;
            
            // EntireRow widens the single cell to the whole sheet row, so the full row is copied
            // and inserted.
            oRange = a_oSheet.get_Range("A" + sRowToMapData, Missing.Value).EntireRow;

            for (int iDocNum = 0; iDocNum < lstDocuments.Count; iDocNum++)
            {                
                oRange.Copy(Missing.Value);
                // Each insert shifts the source row down, and the copied contents are inserted
                // above it; with three documents, three copies go in above the original row.
                oRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
            }

            oRange = null;
            // Ends the copy mode left on by the repeated Copy calls once all rows are inserted.
            oExcel.CutCopyMode = Excel.XlCutCopyMode.xlCut;
        }




        /// <summary>
        /// Writes a bold header label in the starting row for every export mapping of each visible,
        /// printable, non-system descriptor. It then moves data output to the row below.
        /// </summary>
        private void exportColumnHeaders(Excel._Worksheet a_oSheet)
        {
            ccGridDescriptor oGD;
            ArrayList oExportMappingArray = null;            
            string sLabel                 = "";

            if (!oExcelMap.IncludeColumnHeaders) 
            {
                return;
            }

            for (int iGrid = 0; iGrid < oGridDescriptorManager.VisibleCount; iGrid++)
            {
                oGD = oGridDescriptorManager.GetVisibleDescriptor(iGrid);
                if (!oGD.IsSystem && oGD.IsPrintable)
                {
                    // One descriptor can have several mappings, such as one per list item, so each
                    // mapping gets its own header cell.
                    oExportMappingArray = oExcelMap.MappingGroup.getAllExportMappingForDescriptor(oGD, DocumentType.iRECEIPT);

                    if (oExportMappingArray != null) 
                    {
                        foreach (ccExportMapping oExportMapping in oExportMappingArray)
                        {                        
                            
                            if (oExportMapping.ListItemID != null) {
                                // A mapping tied to a list item is labelled with that item's value
                                // instead of the field's display name.
                                ccList oList = ccObjectManager.getListManager().getList(oGD.FieldName);
                                sLabel = oList.getValueById(oExportMapping.ListItemID).ItemValue;
                            }
                            else 
                            {
                                sLabel = oGD.DisplayName;
                            }
                            // MapValue holds only a column here; with MapValue "C" and starting
                            // row 4 the label goes to C4.
                            Excel.Range rnColumnHeader = a_oSheet.get_Range(oExportMapping.MapValue + oExcelMap.StartingRow, Missing.Value);

                            rnColumnHeader.Font.Bold = true;
                            rnColumnHeader.FormulaR1C1 = sLabel;
                        }
                    }
                }
            }

            // Set only when headers are written; when headers are skipped, the early return leaves
            // data starting on the starting row itself.
            sRowToMapData = (oExcelMap.StartingRow + 1).ToString();
        }
        
        /// <summary>
        /// Writes each receipt's field values into its row, then its images and comments, and
        /// formats the comment sheet at the end. The temporary image files are deleted even if the
        /// export fails.
        /// </summary>
        private void exportElrecs(Excel._Worksheet a_oSheet)        
        {
            try
            {
                // Image and comment cursors run across all receipts, so each receipt's images
                // follow the previous one's in the grid.
                sCurrentRow                  = oExcelMap.ImageStartRow;
                sCurrentCol                  = oExcelMap.ImageStartColumn;
                iImagesWrittenInRow          = 0;

                bFormatCommentSheet          = false;
                // The receipt descriptor manager is handed to acComment before receipt comments
                // are written; exportExpenseReport set the expense report manager before this.
                acComment.setCurrentoDescriptorManager(oGridDescriptorManager);
                iTotalImageCount = 0;
                int iReceiptNum = 0;
                foreach (ccElRec oElRec in lstDocuments)
                {
                    // Set when a value mapping has written the total amount, so the default total
                    // amount mapping is not also written for this receipt.
                    bool bTotalSinceOfValueMap = false;
                    for (int x=0; x<oGridDescriptorManager.Count; x++)
                    {
                        // Get descriptor and it's values
                        ccGridDescriptor oGD = oGridDescriptorManager[x];
                        ccList oList = ccObjectManager.getListManager().getList(oGD.FieldName);
                        object oValue = oElRec.getValueAsString(oGD.FieldName);

                        // Empty values are skipped, so their cells keep the template's content.
                        if (oValue.ToString() != "")
                        {

                            // intercept the expense category to make sure it's getting mapped correctly
                            if (oGD.FieldName == enumObjectTypes.ExpenseCategoryId.ToString()) 
                            {
                                // The category is turned into a ccID before the lookup, so a
                                // mapping made for that one category is matched by its id.
                                oValue = new ccID(oValue.ToString());
                            }

                            // The mapping is looked up by descriptor and value, so a mapping made
                            // for one particular value can be chosen over the field's general one.
                            ccExportMapping oEM = oExcelMap.MappingGroup.getExportMapping(oGD, oValue, DocumentType.iRECEIPT);

                            if (oValue is ccID && oEM == null) 
                            {
                                // When no mapping matches this id, the lookup is retried with a
                                // null id, which picks the mapping that is not tied to any one
                                // value.
                                oEM = oExcelMap.MappingGroup.getExportMapping(oGD, (ccID)null, DocumentType.iRECEIPT);
                            }

                            // TotalAmount is excluded here and handled after the loop, so it is
                            // written at most once per receipt.
                            if (oEM != null && !oGD.IsSystem && oGD.IsPrintable && oGD.FieldName != sTotalAmount)
                            {
                            
                                string sMapping = oEM.MapValue;
                                                            
                                // For such a mapping the cell gets the receipt's total amount
                                // instead of the field's value; this is how an amount is routed to
                                // a column chosen by a category value.
                                if (oEM.valueMapOveridesColumnMap()) 
                                {
                                    oValue = oElRec.getValueAsString(sTotalAmount);
                                    bTotalSinceOfValueMap = true;
                                }
                                else if (oList != null) 
                                {
                                    // For list fields the stored id is replaced by the list item's
                                    // displayed value.
                                    oValue = oList.getValueById(new ccID(oValue.ToString())).ItemValue;
                                }
                                
                                // MapValue is a column letter and the row is the receipt's row;
                                // with MapValue "D" and row 5 the value goes to D5.
                                Excel.Range rnBody = a_oSheet.get_Range(sMapping + sRowToMapData, Missing.Value);
                                rnBody.FormulaR1C1 = oValue.ToString();
                            }

                        }
                    }

                    // if the the field descriptor that controls the totalAmount mapping didn't contain a value,
                    // then revert to the default total amount field in computed fields.
                    if (!bTotalSinceOfValueMap) 
                    {
                        // Writes the total amount under its own mapping only when no value mapping
                        // has already placed it.
                        ccGridDescriptor oGD = oGridDescriptorManager.GetDescriptor(sTotalAmount);
                        object oValue = oElRec.getValueAsString(oGD.FieldName);
                        if (oValue.ToString() != "")
                        {

                            ccExportMapping oEM = oExcelMap.MappingGroup.getExportMapping(oGD, oValue, DocumentType.iRECEIPT);
                            if (oEM != null)
                            {                            
                                Excel.Range rnBody = a_oSheet.get_Range(oEM.MapValue + sRowToMapData, Missing.Value);
                                rnBody.FormulaR1C1 = oValue.ToString();
                            }
                        }

                    }


                    exportImages(oSheet_Images, oElRec, iReceiptNum);
                    exportComments(oSheet_Comments, oElRec, iReceiptNum);
                    // Moves to the next data row, which is one of the rows insertRows added.
                    sRowToMapData = (int.Parse(sRowToMapData) + 1).ToString();
                    iReceiptNum++;

                }

                if (bFormatCommentSheet) 
                {
                    formatCommentData(oSheet_Comments);
                }
            }
            finally { // delete temp images
                // Files are numbered 0 to iTotalImageCount - 1, matching the names exportImages
                // used.
                for (int i = 0; i < iTotalImageCount; i++) 
                {
                    System.IO.File.Delete(System.IO.Path.Combine(ccNameFactory.PROGRAM_TEMP_FOLDER, TEMP_IMAGE_NAME + i + @".tiff"));
                }
                // Resets the counter so a later run starts its file names from 0 again.
                iTotalImageCount = 0;
            }
        }

        /// <summary>
        /// Writes the user profile fields to fixed cells given in each mapping as "column,row",
        /// such as "B,3" for cell B3. A map value without the separator makes Substring throw.
        /// </summary>
        private void exportUserProfile(Excel._Worksheet oSheet)
        {
            for (int x=0; x<oUPGridDescriptorManager.Count; x++)
            {
                // Get descriptor and it's values
                ccGridDescriptor oGD = oUPGridDescriptorManager[x];
                ccList oList = ccObjectManager.getListManager().getList(oGD.FieldName);
                // Values come from each descriptor's own value association, not from a document.
                object oValue = oGD.getValueAssociation();
                if (oValue.ToString() != "")
                {
                    ccExportMapping oEM = oExcelMap.MappingGroup.getExportMapping(oGD, oValue, DocumentType.iUSER_PROFILE);
                    if (oEM != null && !oGD.IsSystem && oGD.IsPrintable)
                    {
                        string sMapping = oEM.MapValue;
                        Int32 iSeperatorLoc = sMapping.IndexOf(cSEPARATOR.ToString());
                        string sColumn  = sMapping.Substring(0, iSeperatorLoc);
                        string sRow     = sMapping.Substring(iSeperatorLoc + 1);

                        if (oList != null) 
                        {
                            oValue = oList.getValueById(new ccID(oValue.ToString())).ItemValue;
                        }

                        Excel.Range rnBody = oSheet.get_Range(sColumn + sRow, Missing.Value);
                        rnBody.FormulaR1C1 = oValue.ToString();
                    }
                
                }
            }
        }

        /// <summary>
        /// Writes the expense report container's fields to fixed "column,row" cells, then writes
        /// its comments as the first comment block. It also sets the comment cursor to the map's
        /// start position.
        /// </summary>
        private void exportExpenseReport(Excel._Worksheet oSheet)
        {
            sBaseRow_Comments = oExcelMap.CommentStartRow;
            sBaseCol_Comments = oExcelMap.CommentStartColumn;

            // Comment output for the expense report uses its own descriptor manager; exportElrecs
            // switches this to the receipt manager later.
            acComment.setCurrentoDescriptorManager(oERGridDescriptorManager);

            foreach(ccGridDescriptor oGD in oERGridDescriptorManager)
            {
                ccList oList = ccObjectManager.getListManager().getList(oGD.FieldName);
                object oValue = oERContainer.getValue(oGD.FieldName);
                if (oValue != null && oValue.ToString() != "")
                {
                    ccExportMapping oEM = oExcelMap.MappingGroup.getExportMapping(oGD, oValue, DocumentType.iEXPENSE_REPORT);
                    if (oEM != null)
                    {
                        // System fields are skipped except the secure document descriptor, which
                        // is still exported when printable.
                        if ((!oGD.IsSystem) || (oGD.DescriptorId == (long)ccFieldDescriptor.eDescriptorID.iSECURE_DOCUMENT))
                        {
                            if (oGD.IsPrintable)
                            {
                                string sMapping = oEM.MapValue;
                                Int32 iSeperatorLoc = sMapping.IndexOf(cSEPARATOR.ToString());
                                string sColumn      = sMapping.Substring(0, iSeperatorLoc);
                                string sRow         = sMapping.Substring(iSeperatorLoc + 1);

                                if (oList != null) 
                                {
                                    oValue = oList.getValueById(new ccID(oValue.ToString())).ItemValue;
                                }

                                Excel.Range rnBody = oSheet.get_Range(sColumn + sRow, Missing.Value);
                                rnBody.FormulaR1C1 = oValue.ToString();
                            }
                        }
                    }
                }
            }

            // The receipt number is not used for an expense report, whose block header reads
            // "Folder".
            exportComments(oSheet_Comments, oERContainer, 0);
        }

        /// <summary>
        /// Writes each image of one receipt to a temporary TIFF file, places it on the image sheet
        /// in the current slot with a caption below it, and moves the slot cursor along the grid.
        /// </summary>
        private void exportImages(Excel._Worksheet oSheet, ccElRec oElRec, int iReceiptNum)
        {

            int iCount = oElRec.DocumentImageManager.ImageCount;
            string sTempPath = ccNameFactory.PROGRAM_TEMP_FOLDER;

            byte[] imgData;
            for(int i = 0; i< iCount; i++)
            {
                imgData = oElRec.DocumentImageManager.getExistingImageData(i).ImageBuffer;

                if (!System.IO.Directory.Exists(sTempPath))
                {
                    System.IO.Directory.CreateDirectory(sTempPath);
                }

                // The running count across all receipts keeps each temporary file name distinct
                // within one export.
                string ImageName = TEMP_IMAGE_NAME + (iTotalImageCount) + ".tiff";
                // OpenOrCreate does not truncate, so an older, longer file of the same name would
                // keep its tail bytes past the new data.
                System.IO.Stream imageFile = new System.IO.FileStream(sTempPath + @"\" + ImageName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None);
                imageFile.Write(imgData, 0, imgData.Length);
                imageFile.Flush(); 
                imageFile.Close();

                // The image sheet is activated before its ranges and shapes are used.
                oSheet.Activate();

                string startCell      = String.Concat(sCurrentCol, sCurrentRow);

                // The slot covers ImageHorizontalInc columns and ImageDescOffset rows; from B5
                // with a step of 3 and an offset of 10 it spans B5:D14.
                string endCell        = Convert.ToChar(Convert.ToChar(sCurrentCol) + (oExcelMap.ImageHorizontalInc - 1)).ToString() + (int.Parse(sCurrentRow) + oExcelMap.ImageDescOffset - 1).ToString();

                Excel.Range currentCell = oSheet.get_Range(startCell, endCell);

                // The top-left corner of the slot fixes the picture's position in points; its size
                // comes from the map.
                float Top = Convert.ToSingle((double) currentCell.Top);
                float Left = Convert.ToSingle((double) currentCell.Left);
                float ImageHeight = oExcelMap.ImageHeight;
                float ImageWidth = oExcelMap.ImageWidth;

                // The caption goes in the row just below the slot, B15 in the example, and reads
                // like "Receipt 2, Image 1/3".
                currentCell = oSheet.get_Range(sCurrentCol + (int.Parse(sCurrentRow) + oExcelMap.ImageDescOffset), Missing.Value);
                currentCell.FormulaR1C1 = "Receipt " + (iReceiptNum + 1) + ", Image " + (i+1) + "/" + iCount;
                // The picture is embedded in the workbook, not linked, so the temporary file can
                // be deleted afterwards.
                oSheet.Shapes.AddPicture(sTempPath + @"\" + ImageName, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, Left, Top, ImageWidth, ImageHeight);
                iImagesWrittenInRow++;

                if (iImagesWrittenInRow == oExcelMap.ImagesPerRow) 
                {
                    
                    // With the row full, the next slot starts ImageVerticalInc rows lower, back at
                    // the start column.
                    sCurrentRow     = (int.Parse(sCurrentRow) + oExcelMap.ImageVerticalInc).ToString();
                    sCurrentCol     = oExcelMap.ImageStartColumn;
                    iImagesWrittenInRow = 0;
                }
                else
                {
                    // Otherwise the next slot starts ImageHorizontalInc columns to the right,
                    // counted by character code, so from B with a step of 3 it moves to E.
                    sCurrentCol = Convert.ToChar(Convert.ToChar(sCurrentCol) + oExcelMap.ImageHorizontalInc).ToString();
                }
                iTotalImageCount++; // used for the image name to avoid conflicts.
            }
        }


        /// <summary>
        /// Writes one document's comments as a block on the comment sheet. The block is a bold
        /// header, then one row per comment with its label in the base column and its text in the
        /// next column. It then moves the block cursor along the grid.
        /// </summary>
        private void exportComments(Excel._Worksheet oSheet, acDocument oDocument, int iReceiptNum)        
        {
            ArrayList oCommentArray = null;
            string sValue;
            bool bWroteComments = false;
            // Every block starts at the current base row, which only changes when a row of blocks
            // fills.
            sCurrentRow_Comments = sBaseRow_Comments;

            if (oDocument is ccElRec) {
                oCommentArray = ((ccElRecLineItem) oDocument.getLineItem()).getCommentList();
            } else if (oDocument is ccExpenseReport) {
                oCommentArray = ((ccExpenseReportLineItem)oDocument.getLineItem()).getCommentList();
            }

            // A document with an empty comment list writes nothing and does not move the cursor.
            if (oCommentArray.Count != 0) 
            {
                
                Excel.Range rnComment = oSheet.get_Range(sBaseCol_Comments + sCurrentRow_Comments, Missing.Value);
                if (oDocument is ccElRec) 
                {
                    rnComment.FormulaR1C1 = "Receipt " + (iReceiptNum + 1);
                } 
                else if (oDocument is ccExpenseReport)
                {
                    rnComment.FormulaR1C1 = "Folder";
                }
                rnComment.Font.Bold = true;
                rnComment.Font.Size = StartVersionOfXlsxFormat;

                // The header row is followed by an increment here and another before each comment,
                // so with base row 3 the header is in row 3 and the first comment in row 5.
                sCurrentRow_Comments = (int.Parse(sCurrentRow_Comments) + 1).ToString();
                iCommentsWrittenInRow++;
                
                foreach (acComment oComment in oCommentArray)
                {
                    // Empty and deleted comments are skipped, so a list holding only such comments
                    // leaves no written comments.
                    if (!oComment.isEmpty() && !oComment.IsDeleted)
                    {
                        sCurrentRow_Comments = (int.Parse(sCurrentRow_Comments) + 1).ToString();

                        rnComment = oSheet.get_Range(sBaseCol_Comments + sCurrentRow_Comments, Missing.Value);
                        rnComment.FormulaR1C1 = oComment.getCommentLabel();
                        rnComment.HorizontalAlignment = Excel.XlHAlign.xlHAlignGeneral;
                        rnComment.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
                        rnComment.Font.Underline = true;
                        rnComment.Columns.AutoFit();

                        // The comment text goes one column right of the label, by character code:
                        // B when the base column is A.
                        string sCol = Convert.ToChar(Convert.ToChar(sBaseCol_Comments) + 1).ToString();
                        rnComment = oSheet.get_Range(sCol + sCurrentRow_Comments, Missing.Value);
                        sValue = oComment.ToString();
                        // Tabs are replaced by two spaces before the text is written.
                        sValue = sValue.Replace("\t", "  ");
                        rnComment.FormulaR1C1 = sValue;
                        rnComment.HorizontalAlignment = Excel.XlHAlign.xlHAlignGeneral;
                        rnComment.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
                        rnComment.Columns.AutoFit();

                        bWroteComments = true;
                        bFormatCommentSheet = true;
                    }
                }

                // With no comment written, the row cursor is stepped back to the header row, the
                // header is cleared and the block count is undone, so the slot is reused by the
                // next document.
                if (!bWroteComments)
                {
                    sCurrentRow_Comments = (int.Parse(sCurrentRow_Comments) - 1).ToString();
                    rnComment = oSheet.get_Range(sBaseCol_Comments + sCurrentRow_Comments, Missing.Value);
                    rnComment.FormulaR1C1 = "";
                    iCommentsWrittenInRow--;
                }
                else
                {

                    if (iCommentsWrittenInRow == oExcelMap.CommentsPerRow) 
                    {
                        // The lowest row reached so far is kept, so the next row of blocks starts
                        // below the block that ended last.
                        if (sEndRow_Comments == null || int.Parse(sCurrentRow_Comments) > int.Parse(sEndRow_Comments))
                        {
                            sEndRow_Comments = sCurrentRow_Comments;
                        }
                        
                        // The next row of blocks starts CommentVerticalInc rows below that end
                        // row, back at the start column.
                        sBaseRow_Comments = (int.Parse(sEndRow_Comments) + oExcelMap.CommentVerticalInc).ToString();
                        sBaseCol_Comments = oExcelMap.CommentStartColumn;
                        iCommentsWrittenInRow = 0;
                    } 
                    else 
                    {
                        // Otherwise the next block is placed CommentHorizontalInc columns to the
                        // right, on the same base row.
                        sBaseCol_Comments = Convert.ToChar(Convert.ToChar(sBaseCol_Comments) + oExcelMap.CommentHorizontalInc).ToString();
                        sEndRow_Comments = sCurrentRow_Comments;
                    }

                }
            }
        }


        /// <summary>
        /// Sets the widths of the comment columns and auto-fits the heights of the rows the comment
        /// blocks used.
        /// </summary>
        private void formatCommentData(Excel._Worksheet oSheet)
        {
            // set up columns
            int iStartCol = Convert.ToChar(oExcelMap.CommentStartColumn);
            // Covers from the start column to one past a block step; with start A and a step of 3,
            // columns A through E.
            int iEndCol = iStartCol + oExcelMap.CommentHorizontalInc + 1;

            for (int x = iStartCol; x <= iEndCol; x++)
            {
                string sCol = Convert.ToChar(x).ToString();
                Excel.Range rColumn = oSheet.get_Range(sCol + "1", Missing.Value);
                // The width is set to 19 first, and AutoFit then sizes each column to its content.
                rColumn.EntireColumn.ColumnWidth = 19;
                rColumn.EntireColumn.AutoFit();
            }


            int iStartRow, iEndRow;
            Excel.Range rColumnB = oSheet.get_Range("C1", Missing.Value);
            // Column C is then fixed at width 8.
            rColumnB.EntireColumn.ColumnWidth = 8;


            iStartRow = int.Parse(oExcelMap.CommentStartRow);
            // Rows from the map's comment start row down to the last block row are auto-fitted, so
            // the wrapped comment text shows in full.
            iEndRow   = int.Parse(sEndRow_Comments);
            for (int y = iStartRow; y <= iEndRow; y++)
            {
                 string sRow = y.ToString();
                 Excel.Range rColumn = oSheet.get_Range("A" + sRow, Missing.Value);
                 rColumn.EntireRow.AutoFit();
            }
        }

        /// <summary>
        /// Asks the user where to save the workbook and closes it, either saved to the chosen file
        /// or unsaved. The dialog repeats until a file is chosen or the user confirms not saving.
        /// </summary>
        private void SaveWorkBook(Microsoft.Office.Interop.Excel._Workbook oBook) 
        {
            bool bDone = false;

            try
            {
                Microsoft.Office.Interop.Excel.Application oApp = oBook.Application;
                
                //Get the version of Excel and make sure it's not 
                //something incompatible with the application.
                int iExcelMajorVersion = int.Parse(oApp.Version.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]);

                while (!bDone)
                {
                    System.Windows.Forms.SaveFileDialog oSaveDialog = new System.Windows.Forms.SaveFileDialog();
                    // Excel versions before 12 get the .xls format and filter; later ones get
                    // .xlsx.
                    if (iExcelMajorVersion < StartVersionOfXlsxFormat)
                    {
                        oSaveDialog.DefaultExt = "xls";
                        oSaveDialog.FileName = oBook.Name + ".xls";
                        oSaveDialog.Filter = "xls (*.xls)|*.xls";
                    }
                    else
                    {
                        oSaveDialog.DefaultExt = "xlsx";
                        oSaveDialog.FileName = oBook.Name + ".xlsx";
                        oSaveDialog.Filter = "xlsx (*.xlsx)|*.xlsx";
                    }
                    oSaveDialog.Title = "Save " + System.Windows.Forms.Application.ProductName + " Excel Export";

                    // The progress dialog is hidden so it does not cover the save dialog.
                    ccInProgressDialog.HideInProgressDialog();
                    System.Windows.Forms.DialogResult eResult = oSaveDialog.ShowDialog();
                    if (System.Windows.Forms.DialogResult.OK != eResult)
                    {
                        // Cancelling the dialog asks for confirmation; answering No shows the save
                        // dialog again.
                        if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Are you sure you do not want to save your workbook?",
                                                  System.Windows.Forms.Application.ProductName, 
                                                  System.Windows.Forms.MessageBoxButtons.YesNo, 
                                                  System.Windows.Forms.MessageBoxIcon.Warning)) 
                        {   
                            // No save and bail out...
                            oBook.Close(false, Type.Missing, Type.Missing);
                            bDone = true;
                        }
                    }
                    else
                    {
                        // Make sure the file doesn't exist by deleting it.
                        if (System.IO.File.Exists(oSaveDialog.FileName))
                        {
                            // An existing file is deleted first, so saving under its name does not
                            // stop on it.
                            System.IO.File.Delete(oSaveDialog.FileName);
                        }
                        // Closing with true and a file name saves the workbook to that file as it
                        // closes.
                        oBook.Close(true, oSaveDialog.FileName, Type.Missing);
                        bDone = true;
                        System.Windows.Forms.MessageBox.Show(ccObjectManager.getMDI(), 
                                 "Your request has completed successfully.", 
                                 "Request Complete", 
                                 System.Windows.Forms.MessageBoxButtons.OK, 
                                 System.Windows.Forms.MessageBoxIcon.None);
                    }
                }
            }
            catch (System.IO.IOException)
            {
                // No save and bail out...
                oBook.Close(false, Type.Missing, Type.Missing);

                // An IOException, such as one raised by deleting a file another program holds
                // open, closes the workbook unsaved and tells the user to close the file and
                // export again.
                System.Windows.Forms.MessageBox.Show("An Excel file which you are trying to save is open. Please close the file and export the data again.", 
                          "Excel file open", 
                          System.Windows.Forms.MessageBoxButtons.OK); 
            }
        }


        #region IDisposable Members

        /// <summary>
        /// Disposing saves through the dialog and shuts Excel down, so it should follow a
        /// successful doExport.
        /// </summary>
        public void Dispose()
        {
            cleanUpReferences();
        }

        #endregion

    }
}
