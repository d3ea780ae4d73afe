using com.elmeren.utilities;

namespace com.elmeren.user
{
    /// <summary>
    /// The user rules object allow the administrator to create default settings to apply
    /// each time a new financial document is created.  The interface has been created to be used
    /// by the presenters so that they are not working with the UI interface directly.
    /// </summary>
    internal interface IUserRules
    {
        decimal RatePerMile { get; set; }
        ccID DefaultPaymentTypeID { get; set; }
        byte DefaultTipPercentage { get; set; }
        bool DefaultTipRounding { get; set; }
        bool AutoPopLastValue { get; set; }
        bool AutoTopsyTurvy { get; set; }
        bool EnableTipRules { get; set; }
        bool AutoPopChecks { get; set; }

        bool Reimbursable { get; set; }
        bool Billable { get; set; }
        bool PaidByCo { get; set; }
        bool Taxable { get; set; }
        bool Personal { get; set; }
        
        //unused
        bool UnusedFolderCheck1 { get; set; }
        bool UnusedFolderCheck2 { get; set; }
        bool UnusedDocumentCheck1 { get; set; }
        bool UnusedDocumentCheck2 { get; set; }
        bool Personal_DM { get; set; }
        bool Billable_DM { get; set; }

        bool ChangeInfoTabOnFocusChange { get; set; }

        void save();
        /// <summary>
        /// Returns the next group name for split documents.
        /// </summary>
        string getNextSplitGroupName();
        /// <summary>
        /// Gives the default checkbox state for a field of a table.
        /// </summary>
        bool GetDefaultCheckBoxValue(string sTableName, string sFieldName);
    }
}
