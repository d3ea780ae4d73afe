namespace com.elmeren.state
{
    /// <summary>
    /// The column names in the miratro_image_sesssion item in the system db.  Which
    /// stores the information related to the entire set of databases for this user account.
    /// </summary>
    public enum enumSystemSession_TableColumns
    {
        /// <summary>
        /// LAST_ELEMENT counts the columns and has to stay the final member.
        /// </summary>
        UserId,
        LAST_ELEMENT   
    }
}
