/*
 * Holds one Excel export mapping: a group name, a template path, sheet names for element rows,
 * images and comments, header and row-number flags, a starting row and an image size. It is kept
 * as a single row through the base class data store, and it can also be binary-serialized to move
 * it between machines. The ID constructor reads the row, and each property setter marks the object
 * dirty so that save writes it back inside a transaction. Serialization packs the template file
 * bytes and the linked mapping group; deserialization asks the user about name and file clashes,
 * writes the template into the templates folder, and OnDeserialization then saves the accepted
 * import. setUpImageMapping and setUpCommentMapping must run before the layout getters are read,
 * because until then those fields keep their defaults.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Text;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using com.elmeren.state;
using com.elmeren.documents;
using com.elmeren.gui;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using com.elmeren.utilities.events;


using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevComponents.DotNetBar;
using MiraTro.Components.Database;
using MiraTro.Components.Branding;
using System.Windows.Forms.VisualStyles;
using System.Collections.Generic;

namespace com.elmeren.utilities.export {
/// <summary>
/// Excel Mapping for the export of Excel Receipts and Cards to an Excel Template
/// </summary>
[Serializable]
class ccExcelMap : acNRBase, ISerializable, IDeserializationCallback {    
    #region Public Enums

    /// <summary>
    /// Enumerations for sorting
    /// </summary>
    public enum enumSortTypes {
        BY_GROUPNAME
    }

    /// <summary>
    /// Column order of the stored row: the object[] indices read by the ID constructor and written
    /// by save follow this order, so a new column must be added in both places at the matching
    /// position.
    /// </summary>
    public enum enumTableColumns
    {
        ExcelMapID = 0,
        GroupName,
        TemplateName,
        ElRecSheetID,
        ImageSheetID,
        CommentSheetID,
        IncludeColumnHeaders,
        StartingRow,
        ImageSize,
        ImagesPerRow,
        IncludeRowNumbers,
        LAST_ELEMENT
    }

    /// <summary>
    /// Enum for Excel image size
    /// </summary>
    public enum enumImageSize
    {
        /// <summary>
        /// Stored as a byte by save and cast back from a byte when loaded; setUpImageMapping picks
        /// its layout constants from this value.
        /// </summary>
        Small = 0,
        Medium = 1,
        Large = 2,
        LAST_ELEMENT
    }
    #endregion

    #region Constants

    // Small images
    private const int SMALL_IMAGES_PER_ROW = 2;
    private const int SMALL_IMAGE_HEIGHT = 300;
    private const int SMALL_IMAGE_WIDTH = 250;
    private const string SMALL_IMAGE_ROW_START_POS = "2";
    private const string SMALL_IMAGE_COL_START_POS = "A";
    private const int SMALL_IMAGE_HORIZONTAL_INC = 6;
    private const int SMALL_IMAGE_VERTICAL_INC = 30;
    private const int SMALL_IMAGE_DESC_OFFSET = 24;     

    // Medium images
    private const int MED_IMAGES_PER_ROW = 2;
    private const int MED_IMAGE_HEIGHT = 750;
    private const int MED_IMAGE_WIDTH = 250;
    private const string MED_IMAGE_ROW_START_POS = "2";
    private const string MED_IMAGE_COL_START_POS = "B";
    private const int MED_IMAGE_HORIZONTAL_INC = 6;
    private const int MED_IMAGE_VERTICAL_INC = 65;
    private const int MED_IMAGE_DESC_OFFSET = 60;

    // Large images
    private const int LARGE_IMAGES_PER_ROW = 1;
    private const int LARGE_IMAGE_HEIGHT = 750;
    private const int LARGE_IMAGE_WIDTH = 550;
    private const string LARGE_IMAGE_ROW_START_POS = "2";
    private const string LARGE_IMAGE_COL_START_POS = "B";
    private const int LARGE_IMAGE_VERTICAL_INC = 65;
    private const int LARGE_IMAGE_DESC_OFFSET = 60;

    // Comments
    private const int COMMENTS_PER_ROW = 2;
    private const string COMMENT_ROW_START_POS = "2";
    private const string COMMENT_COL_START_POS = "A";
    private const int COMMENT_HORIZONTAL_INC = 3;
    private const int COMMENT_VERTICAL_INC = 3;   
    #endregion

    #region Private Members

    /// <summary>
    /// Group Name
    /// </summary>
    private string sGroupName = "";

    /// <summary>
    /// Template Name
    /// </summary>
    private string sTemplateName = "";

    /// <summary>
    /// Elements Sheet ID
    /// </summary>
    private string sElRecSheetId = "Sheet1";

    /// <summary>
    /// Images Sheet ID
    /// </summary>
    private string sImageSheetId = "Sheet2";

    /// <summary>
    /// Comments Sheet ID
    /// </summary>
    private string sCommentSheetId = "Sheet3";

    /// <summary>
    /// Whether or not to include the column headers
    /// </summary>
    private bool bIncludeColumnHeaders;

    /// <summary>
    /// Starting row
    /// </summary>
    private int iStartingRow = 1;

    /// <summary>
    /// Whether or not to include row numbers
    /// </summary>
    private bool bIncludeRowNumbers;

    #region Image variables
    /// <summary>
    /// Image Size
    /// </summary>
    private enumImageSize eImageSize;

    /// <summary>
    /// Number of Images per Row
    /// </summary>
    private int iImagesPerRow = 2;

    /// <summary>
    /// Height of the image
    /// </summary>
    private int iImageHeight;

    /// <summary>
    /// Width of the image
    /// </summary>
    private int iImageWidth;

    /// <summary>
    /// Image Starting Row for offset
    /// </summary>
    private string sImageStartRow;

    /// <summary>
    /// Image Starting Column for offset
    /// </summary>
    private string sImageStartColumn;

    /// <summary>
    /// Horizontal incriment
    /// </summary>
    private int iImageHorizontalInc;

    /// <summary>
    /// Vertical Incriment
    /// </summary>
    private int iImageVerticalInc;

    /// <summary>
    /// Image Description Offset
    /// </summary>
    private int iImageDescOffset;
    #endregion

    #region Comment variables
    /// <summary>
    /// Comments per row
    /// </summary>
    private int iCommentsPerRow;

    /// <summary>
    /// Comment Starting Row
    /// </summary>
    private string sCommentStartRow;

    /// <summary>
    /// Comment Starting Column
    /// </summary>
    private string sCommentStartColumn;

    /// <summary>
    /// Comment Horizontal Incriment
    /// </summary>
    private int iCommentHorizontalInc;

    /// <summary>
    /// Vertical Comment Incriment
    /// </summary>
    private int iCommentVerticalInc;

    #endregion

    /// <summary>
    /// Mapping Group Associated with this map
    /// </summary>
    private ccExcelExportMappingGroup oMappingGroup;

    /// <summary>
    /// Boolean flag indicating whether or not this map has just been imported and needs to be saved
    /// </summary>
    readonly private bool bToBeImported;
    #endregion    

    #region Constructors
    /// <summary>
    /// Initializer constructor
    /// </summary>
    /// <param name="oID"></param>
    public ccExcelMap(ccID oID)
        : base(oID, enumObjectTypes.ExcelMap) {

        // Points the data store at this map's ID before load so that the row read back belongs to
        // this map.
        DataStore.setID(oID);
        ArrayList oList = load(enumObjectTypes.SYSTEM);

        // Only the first returned row is used; index 0 holds the ID and indices 1 to 10 follow
        // enumTableColumns, with casts that must match the types save writes.
        object[] data = (object[])oList[0];
        sGroupName = (string)data[1];
        sTemplateName = (string)data[2];
        sElRecSheetId = (string)data[3];
        sImageSheetId = (string)data[4];
        sCommentSheetId = (string)data[5];
        bIncludeColumnHeaders = (bool)data[6];
        iStartingRow = (int)data[7];
        // The size comes back boxed as a byte, so it is unboxed as byte first; unboxing a boxed
        // byte straight to the int-based enum would throw InvalidCastException.
        eImageSize = (enumImageSize)((byte)data[8]);
        iImagesPerRow = (int)data[9];
        bIncludeRowNumbers = (bool)data[10];
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="oID"></param>
    public ccExcelMap(ccID oID, string sGroupName)
        : base(oID, enumObjectTypes.ExcelMap) {
        // Only the group name is set here, so every other field keeps its declared default (sheets
        // Sheet1 to Sheet3, starting row 1); the dirty event makes sure the next save writes the
        // row.
        DataStore.setID(oID);       
        this.sGroupName = sGroupName;
        DirtyEvents.SendDirtyEventIfClean(this);
    }

    /// <summary>
    /// Constructor down from serialization
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected ccExcelMap(SerializationInfo info, StreamingContext context)
        : base(info, context) {
            // Builds a manager, which loads every stored map from the data store, to check whether
            // the incoming group name is already in use.
            ccExcelMapManager oMgr = new ccExcelMapManager();
            ArrayList list = oMgr.getExcelMaps();

            // Starts at Yes so an import with no name clash goes ahead without asking; if several
            // stored maps share the name, the user is asked once per match and only the last
            // answer counts.
            DialogResult result = DialogResult.Yes;

            for (int iN = 0; iN < list.Count; iN++) {

                ccExcelMap oExcelMap = list[iN] as ccExcelMap;

                if (oExcelMap.GroupName.Equals(info.GetString("sGroupName"))) {
                    result = MessageBox.Show(ccObjectManager.getMDI(), "An Excel Map with the name '" + info.GetString("sGroupName") + "' already exists.  If you wish to overwrite the existing map, click YES.  Click NO to abort the import of this Excel Map at which point you may rename the existing Excel Map and re-import this one.",
                        "Existing Excel Map Found, Overwrite?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
            }
            // Answering No leaves every field at its declared default and bToBeImported false, so
            // OnDeserialization will not save this object.
            if (result.Equals(DialogResult.Yes)) {
                bToBeImported = true;

                sGroupName = info.GetString("sGroupName");
                sElRecSheetId = info.GetString("sElRecSheetId");
                sImageSheetId = info.GetString("sImageSheetId");
                sCommentSheetId = info.GetString("sCommentSheetId");
                bIncludeColumnHeaders = info.GetBoolean("bIncludeColumnHeaders");
                iStartingRow = info.GetInt32("iStartingRow");
                eImageSize = (enumImageSize)info.GetValue("eImageSize", typeof(enumImageSize));
                iImagesPerRow = info.GetInt32("iImagesPerRow");
                bIncludeRowNumbers = info.GetBoolean("bIncludeRowNumbers");
                // Restores the mapping group written by GetObjectData; OnDeserialization later
                // flags it for import.
                oMappingGroup = info.GetValue("oMappingGroup", typeof(ccExcelExportMappingGroup)) as ccExcelExportMappingGroup;
                try {
                    
                    // GetObjectData stores only the bare file name; GetFileName applies the same
                    // reduction again, and the file is then placed under the templates folder on
                    // this machine.
                    string sImportedTemplateName = info.GetString("sTemplateName");
                    if(!sImportedTemplateName.Equals("")) {
                        sImportedTemplateName = Path.GetFileName(sImportedTemplateName);
                        sTemplateName = Path.Combine(ccNameFactory.TEMPLATES_FOLDER, sImportedTemplateName);

                        DialogResult oFileSaveResult = DialogResult.OK;

                        // The clash check relies on an exception: opening the target with
                        // FileMode.Open throws when no file exists, which jumps to the empty catch
                        // with oFileSaveResult still OK, so the template is then written at the
                        // default path.
                        try {
                            // test for the existance of the file at that path first
                            DialogResult oFileExistsTestResult = DialogResult.No;

                            // Repeats only while the user declines to continue without saving; a
                            // name chosen in the dialog ends the loop and is used as it stands,
                            // while cancelling and confirming Yes ends it with oFileSaveResult
                            // Cancel, so no file is written.
                            while (oFileExistsTestResult.Equals(DialogResult.No)) {
                                oFileExistsTestResult = DialogResult.Yes;
                                FileStream test = new FileStream(sTemplateName, FileMode.Open);
                                test.Close();

                                MessageBox.Show("The Excel Map being imported contains an Excel file which already exists on your machine.  Please select a new location or file name to save the file.", "File Already Exists");

                                SaveFileDialog oSaveFileDialog = new SaveFileDialog();
                                oSaveFileDialog.InitialDirectory = ccNameFactory.TEMPLATES_FOLDER;
                                oSaveFileDialog.FileName = sImportedTemplateName;
                                oSaveFileDialog.Filter = "Microsoft Excel Templates (*.xlt)|*.xlt|Microsoft Excel Worksheet (*.xls)|*.xls";
                                oSaveFileDialog.FilterIndex = 1;
                                oFileSaveResult = oSaveFileDialog.ShowDialog(ccObjectManager.getMDI());

                                if (oFileSaveResult.Equals(DialogResult.OK)) {
                                    // use the newly selected file name
                                    sTemplateName = oSaveFileDialog.FileName;                                              
                                }
                                else if (oFileSaveResult.Equals(DialogResult.Cancel)) {
                                    // Answering No here runs the loop again, so the same path is
                                    // opened again and the save dialog appears once more.
                                    oFileExistsTestResult = MessageBox.Show("Are you sure you wish to continue without saving the Excel file associated with this Excel Map?", "Continue Without Saving", MessageBoxButtons.YesNo);
                                }
                            }
                        }
                        catch (Exception) {}
                        // Writes the packaged bytes with FileMode.Create, so a file already at the
                        // chosen path is replaced.
                        if(oFileSaveResult.Equals(DialogResult.OK)) {
                            MemoryStream oMemoryStream = info.GetValue("oMemoryStream", typeof(MemoryStream)) as MemoryStream;

                            FileStream oFileStream = new FileStream(sTemplateName, FileMode.Create, FileAccess.ReadWrite);

                            oMemoryStream.WriteTo(oFileStream);
                            oFileStream.Close();
                        }
                    }
                    else {
                        // No template was packaged with the map, so the imported map has none.
                        sTemplateName = "";
                    }
                }
                catch (Exception) {
                    // Any failure while reading or writing the template leaves the map without a
                    // template, but the rest of the import still goes ahead.
                    sTemplateName = "";
                }
            }
            else {
                bToBeImported = false;
            }
    }
    #endregion
    #region Properties

    /// <summary>
    /// Group name for this Excel Mapping
    /// </summary>
    public string GroupName
    {
        get
        {
            return sGroupName;
        }
        set
        {
            // All settable properties follow this pattern: only a changed value updates the field
            // and raises the dirty event, so assigning the current value leaves a clean map clean.
            if (!sGroupName.Equals(value)) {
                sGroupName = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }

        }
    }

    /// <summary>
    /// Excel Template Name
    /// </summary>
    public string TemplateName
    {
        get
        {
            return sTemplateName;
        }
        set
        {
            if (!sTemplateName.Equals(value)) {
                sTemplateName = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
    }

    /// <summary>
    /// Sheet ID for the Elements Sheet
    /// </summary>
    public string ElRecSheetId
    {
        get
        {
            return sElRecSheetId;
        }
        set
        {
            if (!sElRecSheetId.Equals(value)) {
                sElRecSheetId = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
    }

    /// <summary>
    /// Sheet ID for the Images Sheet
    /// </summary>
    public string ImageSheetId
    {
        get
        {
            return sImageSheetId;
        }
        set
        {
            if (!sImageSheetId.Equals(value)) {
                sImageSheetId = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
    }

    /// <summary>
    /// Sheet ID for the Comments Sheet
    /// </summary>
    public string CommentSheetId
    {
        get
        {
            return sCommentSheetId;
        }
        set
        {
            if (!sCommentSheetId.Equals(value)) {
                sCommentSheetId = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
    }

    /// <summary>
    /// Starting row for the Excel export
    /// </summary>
    public int StartingRow
    {
        get
        {
            return iStartingRow;
        }
        set
        {
            if (!iStartingRow.Equals(value)) {
                iStartingRow = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
    }

 
    /// <summary>
    /// Whether or not to include the column headers
    /// </summary>
    public bool IncludeColumnHeaders
    {
        get
        {
            return bIncludeColumnHeaders;
        }
        set
        {
            if (!bIncludeColumnHeaders.Equals(value)) {
                bIncludeColumnHeaders = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
    }

    /// <summary>
    /// Whether or not to include row numbers
    /// </summary>
    public bool IncludeRowNumbers
    {
        get
        {
            return bIncludeRowNumbers;
        }
        set
        {
            if (!bIncludeRowNumbers.Equals(value)) {
                bIncludeRowNumbers = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }

        }
    }

    /// <summary>
    /// Image size to export as
    /// </summary>
    public enumImageSize ImageSize
    {
        get {
            return eImageSize;
        }
        set
        {
            if (!eImageSize.Equals(value)) {
                eImageSize = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
    }

    /// <summary>
    /// Number of images per row
    /// </summary>
    public int ImagesPerRow
    {
        get
        {
            return iImagesPerRow;
        }
        set
        {
            if (!iImagesPerRow.Equals(value)) {
                iImagesPerRow = value;
                DirtyEvents.SendDirtyEventIfClean(this);
            }
        }
    }

    /// <summary>
    /// Height of the image
    /// </summary>
    public int ImageHeight
    {
        // The image layout getters return values set by setUpImageMapping; before it runs, height
        // and width read 0 and the start positions read null.
        get
        {
            return iImageHeight;
        }
    }

    /// <summary>
    /// Width of the image
    /// </summary>
    public int ImageWidth
    {
        get
        {
            return iImageWidth;
        }
    }

    /// <summary>
    /// Horizontal Incriment for the image
    /// </summary>
    public int ImageHorizontalInc
    {
        get { return iImageHorizontalInc; }
    }

    /// <summary>
    /// Starting Column for image placement
    /// </summary>
    public string ImageStartColumn
    {
        get { return sImageStartColumn; }
    }


    /// <summary>
    /// Starting Row for image placement
    /// </summary>
    public string ImageStartRow
    {
        get { return sImageStartRow; }
    }

    /// <summary>
    /// Vertical Incriment for image placement
    /// </summary>
    public int ImageVerticalInc
    {
        get { return iImageVerticalInc; }
    }

    /// <summary>
    /// Offset for image description
    /// </summary>
    public int ImageDescOffset
    {
        get { return iImageDescOffset; }
    }

    /// <summary>
    /// Number of comments per row
    /// </summary>
    public int CommentsPerRow
    {
        // The comment layout values are set only by setUpCommentMapping and read as 0 or null
        // before it runs.
        get { return iCommentsPerRow; }
    }

    /// <summary>
    /// Comment Horizontal Positioning Incriment
    /// </summary>
    public int CommentHorizontalInc
    {
        get { return iCommentHorizontalInc; }
    }

    /// <summary>
    /// Comment Vertical Positioning Incriment
    /// </summary>
    public int CommentVerticalInc
    {
        get { return iCommentVerticalInc; }
    }

    /// <summary>
    /// Comment Starting Column Position
    /// </summary>
    public string CommentStartColumn
    {
        get { return sCommentStartColumn; }
    }

    /// <summary>
    /// Comment Starting Row Position
    /// </summary>
    public string CommentStartRow
    {
        get { return sCommentStartRow; }
    }

    #region Non-[DBConnection] Properties

    /// <summary>
    /// Mapping Group Associated with this map
    /// </summary>
    public ccExcelExportMappingGroup MappingGroup
    {
        get
        {
            return oMappingGroup;
        }
        // The mapping group is not part of the stored row, and changing it raises no dirty event;
        // it travels only with serialization.
        set
        {
            if (!System.Object.ReferenceEquals(oMappingGroup, value)) {
                oMappingGroup = value;
            }
        }
    }

    /// <summary>
    /// True only when the deserialization constructor accepted the import; the field is readonly
    /// and is assigned nowhere else.
    /// </summary>
    public bool ToBeImported
    {
        get { return bToBeImported; }
    }
    #endregion
    #region Serialization

    /// <summary>
    /// The keys written here are the ones the deserialization constructor reads, so both must
    /// change together.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {

        base.GetObjectData(info, context);
        info.AddValue("sGroupName", sGroupName);
        info.AddValue("sElRecSheetId", sElRecSheetId);
        info.AddValue("sImageSheetId", sImageSheetId);
        info.AddValue("sCommentSheetId", sCommentSheetId);
        info.AddValue("bIncludeColumnHeaders", bIncludeColumnHeaders);
        info.AddValue("iStartingRow", iStartingRow);
        info.AddValue("eImageSize", eImageSize);
        info.AddValue("iImagesPerRow", iImagesPerRow);
        info.AddValue("bIncludeRowNumbers", bIncludeRowNumbers);

        // Refreshes the linked mapping group from the master export mapping table, looked up by
        // group name, before writing it; the as cast gives null if the entry is missing or is of
        // another type.
        MappingGroup = new ccExportMappingManager().MasterExportMappingTable[GroupName] as ccExcelExportMappingGroup;

        info.AddValue("oMappingGroup", oMappingGroup);

        bool bContinueSerialize = false;

        // An empty template name skips the file entirely and falls through to the empty
        // placeholders written below.
        if (!sTemplateName.Equals("")) {
            FileStream oFileStream = null;

            // Try to open the Excel Template File
            try {
                oFileStream = new FileStream(sTemplateName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception) {

                MessageBox.Show("The template file '" + sTemplateName + "' could not be found.  Please select the template in the next dialog, or click 'Cancel' to exclude the template file for this Excel Map.", "Missing File");

                DialogResult result = DialogResult.None;
                bool bNotOfExpectedFileType = false;

                // Shows the open dialog again until the user cancels or picks a .xlt or .xls file;
                // an OK with a wrong extension leaves bNotOfExpectedFileType true, so the loop
                // runs again after the message.
                while (result.Equals(DialogResult.None) || (bNotOfExpectedFileType && result.Equals(DialogResult.OK))) {
                    OpenFileDialog oOpenFileDialog = new OpenFileDialog();
                    oOpenFileDialog.InitialDirectory = ccNameFactory.TEMPLATES_FOLDER;
                    oOpenFileDialog.Filter = "Microsoft Excel Templates (*.xlt)|*.xlt|Microsoft Excel Worksheet (*.xls)|*.xls";
                    oOpenFileDialog.FilterIndex = 1;

                    result = oOpenFileDialog.ShowDialog(ccObjectManager.getMDI());

                    if (result.Equals(DialogResult.OK)) {
                        string sFileNameExtension = "";
                        bNotOfExpectedFileType = false;

                        if (!oOpenFileDialog.FileName.ToUpper().EndsWith(".XLT") &&
                                !oOpenFileDialog.FileName.ToUpper().EndsWith(".XLS")) {
                            bNotOfExpectedFileType = true;
                            sFileNameExtension = ".xlt or .xls";
                        }

                        if (bNotOfExpectedFileType) {
                            MessageBox.Show("Please select a file with the " + sFileNameExtension + " extension.", "Please Select Different File");
                        }
                        else {
                            // The chosen path replaces sTemplateName on this object in memory
                            // only; no dirty event is raised here.
                            sTemplateName = oOpenFileDialog.FileName;
                            oFileStream = new FileStream(sTemplateName, FileMode.Open, FileAccess.Read);
                        }
                    }
                }
            }

            // If the file was opened in the above attempt to read, write out the file into the Excel Map
            if (oFileStream != null) {
                bContinueSerialize = true;

                // Strip off the file name, leaving just the path
                int nPathLength = sTemplateName.LastIndexOf("\\") + 1;
                int nFileNameLength = sTemplateName.Length - nPathLength;
                info.AddValue("sTemplateName", sTemplateName.Substring(nPathLength, nFileNameLength));

                MemoryStream oMemoryStream = null;
                // The whole file is read into a byte array sized from the stream length and
                // wrapped in a MemoryStream, so the template bytes are serialized along with the
                // map.
                byte[] oBytes = new byte[oFileStream.Length];

                // Convert the filestream into a memory stream and write it to Excel Map serialization
                oFileStream.Read(oBytes, 0, oBytes.Length);
                oFileStream.Close();
                oMemoryStream = new MemoryStream(oBytes);

                info.AddValue("oMemoryStream", oMemoryStream);
            }
        }

        // If the file was not opened, serialize empty strings for the template name and memory stream
        if (!bContinueSerialize) {
            info.AddValue("sTemplateName", "");
            info.AddValue("oMemoryStream", null);
        }

    }

    /// <summary>
    /// Runs after the whole object graph has been deserialized; an accepted import is saved to the
    /// data store, and ToBeImported is set on its mapping group.
    /// </summary>
    public override void OnDeserialization(object sender) {
        if (bToBeImported) {
            save();
            oMappingGroup.ToBeImported = true;
        }
    }
    #endregion
    #endregion

    public override void save() {
        try {
            // Does nothing unless the dirty bit is set; a map marked Deleted is removed instead of
            // written.
            if (DirtyEvents.getDirtyBitStatus()) {
                if (Deleted) {
                    delete(true);
                }
                else {
                    DBConnection.StartTransaction(new TransactionRollbackDelegate(MDIParent.HandleRollbackWithClearGrids));
                    ArrayList fields = new ArrayList();

                    DataStore.setID(base.ID);

                    // Values must follow enumTableColumns order so they match the indices the ID
                    // constructor reads; the image size is stored as a byte.
                    object[] objArry = {base.ID, sGroupName, sTemplateName, sElRecSheetId, sImageSheetId,
                                                sCommentSheetId, bIncludeColumnHeaders, iStartingRow, 
                                                (byte) eImageSize, iImagesPerRow, bIncludeRowNumbers};
                    fields.Add(objArry);
                    DataStore.save(fields, ID);
                    DBConnection.CommitCurrentTransaction();
                }

                // Clears the dirty state after either the write or the delete.
                DirtyEvents.produceDirtyBitClearedEvent(this);
            }
        }
        catch (Exception) {
            // Any failure rolls back the open transaction and rethrows it to the caller.
            DBConnection.RollBackCurrentTransaction();
            throw;
        }

    }

    /// <summary>
    /// Sets up the image mapping based on the image size
    /// </summary>
    public void setUpImageMapping()
    {
        // Copies the constants for the current size over the layout fields; this also overwrites
        // iImagesPerRow (Large sets it to 1) in memory without raising a dirty event, replacing
        // any value assigned through ImagesPerRow.
        if (eImageSize.Equals(enumImageSize.Small)) {
            iImageHeight = SMALL_IMAGE_HEIGHT;
            iImageWidth = SMALL_IMAGE_WIDTH;
            iImagesPerRow = SMALL_IMAGES_PER_ROW;
            sImageStartRow = SMALL_IMAGE_ROW_START_POS;
            sImageStartColumn = SMALL_IMAGE_COL_START_POS;            
            iImageHorizontalInc = SMALL_IMAGE_HORIZONTAL_INC;
            iImageVerticalInc = SMALL_IMAGE_VERTICAL_INC;
            iImageDescOffset = SMALL_IMAGE_DESC_OFFSET;
        }
        else if (eImageSize.Equals(enumImageSize.Medium)) {
            iImageHeight = MED_IMAGE_HEIGHT;
            iImageWidth = MED_IMAGE_WIDTH;
            iImagesPerRow = MED_IMAGES_PER_ROW;
            sImageStartRow = MED_IMAGE_ROW_START_POS;
            sImageStartColumn = MED_IMAGE_COL_START_POS;            
            iImageHorizontalInc = MED_IMAGE_HORIZONTAL_INC;
            iImageVerticalInc = MED_IMAGE_VERTICAL_INC;
            iImageDescOffset = MED_IMAGE_DESC_OFFSET;
        }
        else if (eImageSize.Equals(enumImageSize.Large)) {
            iImageHeight = LARGE_IMAGE_HEIGHT;
            iImageWidth = LARGE_IMAGE_WIDTH;
            iImagesPerRow = LARGE_IMAGES_PER_ROW;
            sImageStartRow = LARGE_IMAGE_ROW_START_POS;
            sImageStartColumn = LARGE_IMAGE_COL_START_POS;            
            iImageVerticalInc = LARGE_IMAGE_VERTICAL_INC;
            iImageDescOffset = LARGE_IMAGE_DESC_OFFSET;
        }
    }

    /// <summary>
    /// Sets up the comment mapping 
    /// </summary>
    public void setUpCommentMapping()
    {
        // Fixed comment layout: two comments per row, starting at column A, row 2.
        iCommentsPerRow = COMMENTS_PER_ROW;
        sCommentStartRow = COMMENT_ROW_START_POS;
        sCommentStartColumn = COMMENT_COL_START_POS;            
        iCommentHorizontalInc = COMMENT_HORIZONTAL_INC;
        iCommentVerticalInc = COMMENT_VERTICAL_INC;
    }
    #region Sorter Implementation

    /// <summary>
    /// This is a class used to sort Excel maps.  It performs its comparisons based
    /// on the sort type passed in through the constructor, which is
    /// based on the enumeration enumSortTypes for comparable properties,
    /// and the sortorder passed in indicates whether it should be an ascending or
    /// a descending sort.
    /// </summary>
    internal class ccExcelMapSorter : IComparer {
        /// <summary>
        /// Set once by the constructor; the sort key and the direction apply to every comparison
        /// this sorter makes.
        /// </summary>
        private enumSortTypes eSortType;
        private bool bAscendingSortOrder;

        public ccExcelMapSorter(enumSortTypes eSortType, bool bAscendingSortOrder) {
            this.eSortType = eSortType;
            this.bAscendingSortOrder = bAscendingSortOrder;
        }



        public int Compare(object oData1, object oData2) {
            // The as casts turn any argument that is not a ccExcelMap into null, which the typed
            // overload then orders as a null map.
            return Compare(oData1 as ccExcelMap, oData2 as ccExcelMap);
        }

        public int Compare(ccExcelMap oMap1, ccExcelMap oMap2) {
            int nDataComparison = 0;

            // if either map is null, a null map sorts before a non-null one;
            // if both are null they are treated as equal
            if ((null == oMap1) && (null == oMap2)) {
                nDataComparison = 0;
            }
            else if (null == oMap1) {
                nDataComparison = -1;
            }
            else if (null == oMap2) {
                nDataComparison = 1;
            }
            else {

                // If we get to this point, neither oMap1 or oMap2 are null
                nDataComparison = 0;

                // Only BY_GROUPNAME is handled; any other value leaves non-null maps comparing
                // equal. String.CompareTo uses a culture-sensitive comparison.
                switch ((int)eSortType) {

                    case (int)enumSortTypes.BY_GROUPNAME:
                        nDataComparison = oMap1.GroupName.CompareTo(oMap2.GroupName);
                        break;
                    default:
                        break;
                }
            }
            // Descending negates the result: "A" against "B" is negative when ascending and
            // positive when descending, and null maps then sort after non-null ones.
            if (bAscendingSortOrder) {
                return nDataComparison;
            }
            else {
                return -nDataComparison;    // NOTE: this is a unary operator...NOT subtraction!
            }


            
        }
    }
    #endregion
}
}
