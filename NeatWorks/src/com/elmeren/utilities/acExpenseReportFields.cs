namespace com.elmeren.utilities
{
    internal static class acExpenseReportFields
    {
        /// <summary>
        /// "FinancialContainerId"
        /// </summary>
        public const string sFinancialContainerId = "FinancialContainerId";

        /// <summary>
        /// "UserId" The owner of the container.
        /// </summary>
        public const string sUserId = "UserId";

        /// <summary>
        /// "UserProfileId"
        /// </summary>
        public const string sUserProfileId = "UserProfileId";

        /// <summary>
        /// "Deleted"
        /// </summary>
        public const string sDeleted = "Deleted";

        /// <summary>
        /// "DescriptorsEdited"
        /// </summary>
        public const string sDescriptorsEdited = "DescriptorsEdited";

        /// <summary>
        /// "ProjectId"
        /// </summary>
        public const string sProjectId = "ProjectId";

        /// <summary>
        /// "ClientNameId"
        /// </summary>
        public const string sClientNameId = "ClientNameId";

        /// <summary>
        /// "LocationNameId"
        /// </summary>
        public const string sLocationNameId = "LocationNameId";

        /// <summary>
        /// "PurposeNameId"
        /// </summary>
        public const string sPurposeNameId = "PurposeNameId";

        /// <summary>
        /// "StartPeriod"
        /// </summary>
        public const string sStartPeriod = "StartPeriod";

        /// <summary>
        /// "EndPeriod"
        /// </summary>
        public const string sEndPeriod = "EndPeriod";

        /// <summary>
        /// "DateSubmitted"
        /// </summary>
        public const string sDateSubmitted = "DateSubmitted";

        /// <summary>
        /// "DateCreated"
        /// </summary>
        public const string sDateCreated = "DateCreated";

        /// <summary>
        /// "LastTimeViewed"
        /// </summary>
        public const string sLastTimeViewed = "LastTimeViewed";

        /// <summary>
        /// "DateModified"
        /// </summary>
        public const string sDateModified = "DateModified";

        /// <summary>
        /// "ERName"
        /// </summary>
        public const string sERName = "ERName";
    }
}
