/*
 * Names folder fields by explicit integer codes, in a group of twelve for receipt folders and a
 * parallel twelve for document folders.
 */
namespace com.elmeren.containers
{
    enum FolderInfoField
    {
        /// <summary>
        /// default(FolderInfoField) is 0, which no member uses, so an unassigned field is neither
        /// None nor a real field.
        /// </summary>
        None = -1,
        ReceiptFolderName = 175,
        ReceiptFolderType = 173,
        ReceiptFolderLabel = 174,
        ReceiptFolderPeriodStart = 14,
        ReceiptFolderPeriodEnd = 15,
        ReceiptFolderPurpose = 19,
        ReceiptFolderClient = 17,
        ReceiptFolderDateCreated = 24,
        ReceiptFolderDateSubmitted = 13,
        ReceiptFolderLastModified = 70,
        ReceiptFolderLocation = 18,
        ReceiptFolderProject = 20,

        DocumentFolderName = 180,
        DocumentFolderType = 178,
        DocumentFolderLabel = 179,        
        DocumentFolderPeriodStart = 181,
        DocumentFolderPeriodEnd = 182,                        
        DocumentFolderPurpose = 186,
        DocumentFolderClient = 183,
        DocumentFolderDateCreated = 194,
        DocumentFolderDateSubmitted = 193,
        DocumentFolderLastModified = 195,
        DocumentFolderLocation = 185,
        /// <summary>
        /// A member added here without a value would take 185, colliding with
        /// DocumentFolderLocation.
        /// </summary>
        DocumentFolderProject = 184 }
}
