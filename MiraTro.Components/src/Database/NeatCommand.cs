/*
 * Wraps a SQL Server Compact command so callers can build query text and a parameter list, then
 * run it through one of three Execute methods. The two-argument constructor rewrites the text by
 * expanding four view names into inline subqueries. It also derives DatabaseName from the
 * connection's database file. Each Execute call logs the command first. ExecuteNonQuery and
 * ExecuteReader send text beginning with "DBPSP" to a class in the Procedures namespace, found by
 * reflection, and send other text, with the parameters and DatabaseName, to DatabaseCalls.
 * NeatConnection adapts a SqlCeConnection to IDbConnection by forwarding every member to the
 * wrapped connection.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;

namespace MiraTro.Components.Database
{
  /// <summary>
  /// A command built with the parameterless constructor has a null CommandText and Connection, so
  /// both must be set before an Execute call. Text assigned through CommandText is used as given,
  /// without the view expansion.
  /// </summary>
  public class NeatCommand
  {
    /// <summary>
    /// Created once in the constructor and never replaced; Parameters hands out this same instance,
    /// so whatever callers add to it is what the Execute methods pass on.
    /// </summary>
    private readonly ParameterCollection _parameterCollection;

    /// <summary>
    /// Set by the two-argument constructor to the database file name without its extension, and
    /// passed to each DatabaseCalls call below as the target database.
    /// </summary>
    public string DatabaseName { get; set; }

    public NeatCommand()
    {
      _parameterCollection = new ParameterCollection();
    }

    public NeatCommand(string commandText, IDbConnection connection)
      : this()
    {
      // The view expansion happens only here, so the stored text is already rewritten before any
      // Execute method logs or runs it.
      CommandText = ParseForViewsAndReplaceWithFullStatementAsAlias(commandText);
      Connection = connection;
      // Connection.Database is treated as a file path: "C:\Data\Books.sdf" gives Name "Books.sdf"
      // and Extension ".sdf", so DatabaseName becomes "Books". A null connection throws here.
      var fileInfo = new FileInfo(Connection.Database);
      DatabaseName = fileInfo.Name.Replace(fileInfo.Extension, "");
    }

    /// <summary>
    /// Replaces each "FROM" that is followed by exactly one space and a view name with "FROM (
    /// SELECT ... ) AS name", and widens VARCHAR to NVARCHAR. Matching ignores case. Text that
    /// matches none of the five checks is returned with its original casing. Text that matches any
    /// of them comes back entirely upper-case, including quoted literals and the inserted
    /// subqueries.
    /// </summary>
    static string ParseForViewsAndReplaceWithFullStatementAsAlias(string text)
    {
      // Text beginning with "DBPSP" (case-sensitive) names a replacement class rather than SQL,
      // and is returned unchanged even if it contains a view name or VARCHAR.
      if (text.StartsWith("DBPSP"))
      {
        return text;
      }

      // Upper-casing both sides makes each check case-insensitive. A match on VARCHAR alone is
      // enough to upper-case the whole text, even when no view is named.
      if (text.ToUpper().Contains("FROM CompleteContactView".ToUpper())
        || text.ToUpper().Contains("FROM ExpenseReportTotalsView".ToUpper())
        || text.ToUpper().Contains("FROM FinancialDocTaxView".ToUpper())
        || text.ToUpper().Contains("From UserFormTipsView".ToUpper())
        || text.ToUpper().Contains("VARCHAR".ToUpper()))
      {
        // "select * from CompleteContactView where ContactId = 5" becomes "SELECT * FROM ( SELECT
        // CONTACT.CONTACTID, ... ) AS COMPLETECONTACTVIEW  WHERE CONTACTID = 5", with the
        // subquery's line breaks turned into spaces. Every join is LEFT OUTER, so contacts without
        // address, phone or e-mail still appear, with COALESCE supplying '' or 0. FULLNAME adds
        // separators only after non-empty parts and drops 'NONE': prefix "Dr", first "Ann", middle
        // "", last "Lee", suffix "NONE" gives "Dr Ann Lee".
        text = text.ToUpper().Replace("From CompleteContactView".ToUpper(), @"From " +
          @"( SELECT
 CONTACT.CONTACTID,
 CONTACT.DISPLAYNAME,
 CASE PREFIXLOOKUP.PREFIX WHEN '' THEN '' WHEN 'NONE' THEN ''ELSE PREFIXLOOKUP.PREFIX END +
CASE CONTACT.FIRSTNAME WHEN '' THEN'' ELSE(CASE PREFIXLOOKUP.PREFIX WHEN '' THEN '' WHEN 'NONE' THEN ''ELSE ' 'END) +CONTACT.FIRSTNAME END +
CASE CONTACT.MIDDLENAME WHEN '' THEN'' ELSE (CASE(CASE PREFIXLOOKUP.PREFIX WHEN '' THEN '' WHEN 'NONE' THEN ''ELSE PREFIXLOOKUP.PREFIX END)+ CONTACT.FIRSTNAME WHEN '' THEN'' ELSE ' ' END) +  CONTACT.MIDDLENAME END +
CASE CONTACT.LASTNAME WHEN '' THEN'' ELSE (CASE(CASE PREFIXLOOKUP.PREFIX WHEN '' THEN '' WHEN 'NONE' THEN ''ELSE PREFIXLOOKUP.PREFIX END)+ CONTACT.FIRSTNAME+CONTACT.MIDDLENAME WHEN '' THEN'' ELSE ' ' END) + CONTACT.LASTNAME END+
CASE  SUFFIXLOOKUP.SUFFIX WHEN '' THEN'' WHEN 'NONE' THEN '' ELSE (CASE(CASE PREFIXLOOKUP.PREFIX WHEN '' THEN '' WHEN 'NONE' THEN ''ELSE PREFIXLOOKUP.PREFIX END)+ CONTACT.FIRSTNAME+CONTACT.MIDDLENAME+CONTACT.LASTNAME WHEN '' THEN'' ELSE ', ' END) +  SUFFIXLOOKUP.SUFFIX END AS FULLNAME,
 CONTACT.PREFIXID,
 CONTACT.FIRSTNAME, 
 CONTACT.MIDDLENAME,
 CONTACT.LASTNAME,
 CONTACT.SUFFIXID,
 CONTACT.TITLEID,
 CONTACT.COMPANY, 
 CONTACT.ADDRESSID,
 COALESCE(CONTACTADDRESS.STREET1 + 
(CASE CONTACTADDRESS.STREET2 WHEN '' THEN'' ELSE (CASE CONTACTADDRESS.STREET1 WHEN'' THEN'' ELSE' ' END)END )+ 
CONTACTADDRESS.STREET2 +
 (CASE CITYLOOKUP.CITY WHEN '' THEN'' WHEN 'NONE_SELECTED' THEN '' ELSE (CASE CONTACTADDRESS.STREET1+CONTACTADDRESS.STREET2 WHEN '' THEN'' ELSE ', 'END) + CITYLOOKUP.CITY END )+
 (CASE STATELOOKUP_SYSTEM.STATE WHEN '' THEN'' WHEN 'NONE_SELECTED' THEN '' ELSE  (CASE CONTACTADDRESS.STREET1+CONTACTADDRESS.STREET2 +REPLACE(CITYLOOKUP.CITY,'NONE_SELECTED','') WHEN'' THEN'' ELSE  ', ' END )+ STATELOOKUP_SYSTEM.STATE END) +
 (CASE CONTACTADDRESS.ZIP WHEN '' THEN '' ELSE (CASE CONTACTADDRESS.STREET1+CONTACTADDRESS.STREET2 +REPLACE(CITYLOOKUP.CITY,'NONE_SELECTED','')+REPLACE(STATELOOKUP_SYSTEM.STATE,'NONE_SELECTED','') WHEN'' THEN'' ELSE  ' ' END ) + CONTACTADDRESS.ZIP END)+
 (CASE COUNTRYLOOKUP_SYSTEM.COUNTRY WHEN '' THEN '' WHEN 'NONE_SELECTED' THEN '' ELSE (CASE CONTACTADDRESS.STREET1+CONTACTADDRESS.STREET2 +REPLACE(CITYLOOKUP.CITY,'NONE_SELECTED','')+REPLACE(STATELOOKUP_SYSTEM.STATE,'NONE_SELECTED','')+CONTACTADDRESS.ZIP WHEN'' THEN'' ELSE  ' ' END )+ COUNTRYLOOKUP_SYSTEM.COUNTRY END),'') AS FULLADDRESS,
 COALESCE(CONTACTADDRESS.STREET1, '' ) AS STREET1, 
 COALESCE(CONTACTADDRESS.STREET2, '' ) AS STREET2,
 COALESCE(CONTACTADDRESS.CITYID, 0 ) AS CITYID,
 COALESCE(CONTACTADDRESS.STATEID, 0 ) AS STATEID,
 COALESCE(CONTACTADDRESS.ZIP, '' ) AS ZIP,
 COALESCE(CONTACTADDRESS.COUNTRYID, 0 ) AS COUNTRYID, 
 CONTACT.PHONEID1,
 COALESCE(CONTACTPHONE1.SIMPLENUMBER, '' ) AS FULLPHONE1,
 CONTACT.PHONEID2,
 COALESCE(CONTACTPHONE2.SIMPLENUMBER, '' ) AS FULLPHONE2,
 CONTACT.PHONEID3,
 COALESCE(CONTACTPHONE3.SIMPLENUMBER, '' ) AS FULLPHONE3, 
 CONTACT.PHONEID4,
 COALESCE(CONTACTPHONE4.SIMPLENUMBER, '' ) AS FULLPHONE4,
 CONTACT.PHONEID5,
 COALESCE(CONTACTPHONE5.SIMPLENUMBER, '' ) AS FULLPHONE5,
 CONTACT.EMAILID,
 COALESCE(CONTACTEMAIL.EMAIL, '' ) AS FULLEMAIL, 
 CONTACT.URLID,
 COALESCE(CONTACTURL.URL, '' ) AS FULLURL,
 CONTACT.PROJECTNAMEID,
 CONTACT.CLIENTNAMEID,
 CONTACT.MEETINGPOINTID,
 CONTACT.CONTACTTYPEID, 
 CONTACT.DATECREATED,
 CONTACT.DATEMODIFIED,
 CONTACT.OTHER,
 CONTACT.USERID,
 CONTACT.ISPUBLIC,
 CONTACT.FAVORITE,
 CONTACT.COLUMNCOMMENTS,
 CONTACT.DELETED,
 DOCIMAGELINK.DATABASENAME
 FROM
 CONTACT
 LEFT OUTER JOIN PREFIXLOOKUP ON CONTACT.PREFIXID = PREFIXLOOKUP.PREFIXID
 LEFT OUTER JOIN SUFFIXLOOKUP ON CONTACT.SUFFIXID = SUFFIXLOOKUP.SUFFIXID
 LEFT OUTER JOIN CONTACTADDRESS ON CONTACT.ADDRESSID = CONTACTADDRESS.CONTACTADDRESSID
 LEFT OUTER JOIN CITYLOOKUP ON CONTACTADDRESS.CITYID = CITYLOOKUP.CITYID
 LEFT OUTER JOIN STATELOOKUP_SYSTEM ON CONTACTADDRESS.STATEID = STATELOOKUP_SYSTEM.STATEID
 LEFT OUTER JOIN COUNTRYLOOKUP_SYSTEM ON CONTACTADDRESS.COUNTRYID = COUNTRYLOOKUP_SYSTEM.COUNTRYID
 LEFT OUTER JOIN CONTACTEMAIL ON CONTACT.EMAILID = CONTACTEMAIL.CONTACTEMAILID
 LEFT OUTER JOIN CONTACTURL ON CONTACT.URLID = CONTACTURL.CONTACTURLID
 LEFT OUTER JOIN CONTACTPHONE CONTACTPHONE1 ON CONTACT.PHONEID1 = CONTACTPHONE1.CONTACTPHONEID
 LEFT OUTER JOIN CONTACTPHONE CONTACTPHONE2 ON CONTACT.PHONEID2 = CONTACTPHONE2.CONTACTPHONEID
 LEFT OUTER JOIN CONTACTPHONE CONTACTPHONE3 ON CONTACT.PHONEID3 = CONTACTPHONE3.CONTACTPHONEID
 LEFT OUTER JOIN CONTACTPHONE CONTACTPHONE4 ON CONTACT.PHONEID4 = CONTACTPHONE4.CONTACTPHONEID
 LEFT OUTER JOIN CONTACTPHONE CONTACTPHONE5 ON CONTACT.PHONEID5 = CONTACTPHONE5.CONTACTPHONEID
 LEFT OUTER JOIN DOCIMAGELINK ON CONTACT.CONTACTID = DOCIMAGELINK.DOCID ) AS CompleteContactView ".Replace(@"
", " "));

        // Sums each container's line items. The RIGHT OUTER JOIN keeps containers with no
        // documents, whose totals come out NULL because SUM sees only NULLs. Flag totals such as
        // TOTALPERSONAL multiply each amount by its flag column, so a flag of 1 adds the full
        // amount and 0 adds nothing.
        text = text.ToUpper().Replace("From ExpenseReportTotalsView".ToUpper(), "" +
        "From " + @"( SELECT FinancialContainer.FinancialContainerId,FinancialContainer.UserId,FinancialContainer.UserProfileId,FinancialContainer.Deleted,FinancialContainer.ProjectNameId,FinancialContainer.ClientNameId,FinancialContainer.LocationNameId,FinancialContainer.PurposeNameId,FinancialContainer.StartPeriod,FinancialContainer.EndPeriod,FinancialContainer.DateSubmitted,FinancialContainer.ERName,FinancialContainer.LastTimeViewed,FinancialContainer.DateCreated,FinancialContainer.DateModified,FinancialContainer.ColumnComments,FinancialContainer.CabinetNameId,FinancialContainer.DrawerNameId, 
  SUM(FINANCIALDOCLINEITEM.GST) AS TOTALGST, 
 SUM(FINANCIALDOCLINEITEM.PST) AS TOTALPST, 
 SUM(FINANCIALDOCLINEITEM.SALESTAX) AS TOTALSALESTAX, 
  SUM(FINANCIALDOCLINEITEM.TOTALAMOUNT) AS TOTALAMOUNT, 
 SUM(FINANCIALDOCLINEITEM.TOTALAMOUNT * FINANCIALDOCLINEITEM.PERSONAL) AS TOTALPERSONAL, 
 SUM(FINANCIALDOCLINEITEM.TOTALAMOUNT * FINANCIALDOCLINEITEM.REIMBURSABLE) AS TOTALREIMBURSABLE, 
 SUM(FINANCIALDOCLINEITEM.TOTALAMOUNT * FINANCIALDOCLINEITEM.BILLABLE) AS TOTALBILLABLE, 
 SUM(FINANCIALDOCLINEITEM.TOTALAMOUNT * FINANCIALDOCLINEITEM.PAIDBYCO) AS TOTALPAIDBYCO, 
 SUM(FINANCIALDOCLINEITEM.TOTALAMOUNT * FINANCIALDOCLINEITEM.TAXABLE) AS TOTALTAXABLE
FROM FINANCIALDOCLINEITEM LEFT OUTER JOIN
 FINANCIALDOC ON FINANCIALDOCLINEITEM.FINANCIALDOCID = FINANCIALDOC.FINANCIALDOCID RIGHT OUTER JOIN
 FINANCIALCONTAINER ON FINANCIALDOC.FINANCIALCONTAINERID = FINANCIALCONTAINER.FINANCIALCONTAINERID
GROUP BY FINANCIALCONTAINER.FINANCIALCONTAINERID, FINANCIALCONTAINER.USERID, FINANCIALCONTAINER.USERPROFILEID, 
 FINANCIALCONTAINER.PROJECTNAMEID, FINANCIALCONTAINER.CLIENTNAMEID, 
 FINANCIALCONTAINER.LOCATIONNAMEID, FINANCIALCONTAINER.PURPOSENAMEID, FINANCIALCONTAINER.STARTPERIOD, FINANCIALCONTAINER.ENDPERIOD, 
 FINANCIALCONTAINER.DATESUBMITTED, FINANCIALCONTAINER.ERNAME, FINANCIALCONTAINER.LASTTIMEVIEWED, 
 FINANCIALCONTAINER.DATECREATED, FINANCIALCONTAINER.DATEMODIFIED, FINANCIALCONTAINER.DELETED, FINANCIALCONTAINER.COLUMNCOMMENTS,
  FINANCIALCONTAINER.CABINETNAMEID, FINANCIALCONTAINER.DRAWERNAMEID ) AS ExpenseReportTotalsView ".Replace(@"
", " "));


        // VENDORADDRESS puts ', ' or ' ' only between non-empty parts and drops 'NONE_SELECTED':
        // street "1 Main", city "Hull", state 'NONE_SELECTED', empty postal code and country
        // "Canada" give "1 Main, Hull Canada". Vendor rows are inner-joined to the state and
        // country lookups before the RIGHT OUTER JOIN to line items, so a line item without a
        // match keeps its row and gets '' from COALESCE.
        text = text.ToUpper().Replace("From FinancialDocTaxView".ToUpper(), "" +
        "From " + @"( SELECT FINANCIALDOCLINEITEM.LINEITEMID, FINANCIALDOC.FINANCIALDOCID, FINANCIALDOC.DELETED, FINANCIALDOC.DOCDATE, 
       FINANCIALDOCLINEITEM.TOTALAMOUNT, FINANCIALDOCLINEITEM.SALESTAX, FINANCIALDOCLINEITEM.GST, FINANCIALDOCLINEITEM.PST, 
       FINANCIALDOCLINEITEM.VENDORNAMEID,
       COALESCE(VENDORCOMMENT.POBOX + 
       (CASE VENDORCOMMENT.STREET WHEN '' THEN'' ELSE (CASE  VENDORCOMMENT.POBOX WHEN'' THEN'' ELSE' ' END)END )+ 
       VENDORCOMMENT.STREET +
       (CASE VENDORCOMMENT.CITY WHEN '' THEN'' WHEN 'NONE_SELECTED' THEN '' ELSE (CASE  VENDORCOMMENT.POBOX+VENDORCOMMENT.STREET WHEN '' THEN'' ELSE ', 'END) + VENDORCOMMENT.CITY END )+
       (CASE STATELOOKUP_SYSTEM.STATE WHEN '' THEN'' WHEN 'NONE_SELECTED' THEN '' ELSE  (CASE  VENDORCOMMENT.POBOX+VENDORCOMMENT.STREET +REPLACE(VENDORCOMMENT.CITY,'NONE_SELECTED','') WHEN'' THEN'' ELSE  ', ' END )+ STATELOOKUP_SYSTEM.STATE END) +
       (CASE VENDORCOMMENT.POSTALCODE WHEN '' THEN '' ELSE (CASE  VENDORCOMMENT.POBOX+VENDORCOMMENT.STREET +REPLACE(VENDORCOMMENT.CITY,'NONE_SELECTED','')+REPLACE(STATELOOKUP_SYSTEM.STATE,'NONE_SELECTED','') WHEN'' THEN'' ELSE  ' ' END ) + VENDORCOMMENT.POSTALCODE END)+
       (CASE COUNTRYLOOKUP_SYSTEM.COUNTRY WHEN '' THEN '' WHEN 'NONE_SELECTED' THEN '' ELSE (CASE  VENDORCOMMENT.POBOX+VENDORCOMMENT.STREET +REPLACE(VENDORCOMMENT.CITY,'NONE_SELECTED','')+REPLACE(STATELOOKUP_SYSTEM.STATE,'NONE_SELECTED','')+VENDORCOMMENT.POSTALCODE WHEN'' THEN'' ELSE  ' ' END )+ COUNTRYLOOKUP_SYSTEM.COUNTRY END),'') AS VENDORADDRESS,
       FINANCIALDOCLINEITEM.EXPENSECATEGORYID, FINANCIALDOCLINEITEM.TAXSCHEDULEID, 
       TAXPREPCHILDCARECOMMENT.CAREPROVIDERID, TAXPREPSTOCKSBONDSSELLCOMMENT.COST, FINANCIALDOC.USERID, 
       FINANCIALCONTAINER.CABINETNAMEID
       FROM FINANCIALCONTAINER INNER JOIN
       FINANCIALDOC ON FINANCIALCONTAINER.FINANCIALCONTAINERID = FINANCIALDOC.FINANCIALCONTAINERID RIGHT OUTER JOIN
       VENDORCOMMENT INNER JOIN
       COUNTRYLOOKUP_SYSTEM ON VENDORCOMMENT.COUNTRYID = COUNTRYLOOKUP_SYSTEM.COUNTRYID INNER JOIN
       STATELOOKUP_SYSTEM ON VENDORCOMMENT.STATEID = STATELOOKUP_SYSTEM.STATEID RIGHT OUTER JOIN
       FINANCIALDOCLINEITEM ON VENDORCOMMENT.LINEITEMID = FINANCIALDOCLINEITEM.LINEITEMID LEFT OUTER JOIN
       TAXPREPSTOCKSBONDSSELLCOMMENT ON FINANCIALDOCLINEITEM.LINEITEMID = TAXPREPSTOCKSBONDSSELLCOMMENT.LINEITEMID LEFT OUTER JOIN
       TAXPREPCHILDCARECOMMENT ON FINANCIALDOCLINEITEM.LINEITEMID = TAXPREPCHILDCARECOMMENT.LINEITEMID ON 
       FINANCIALDOC.FINANCIALDOCID = FINANCIALDOCLINEITEM.FINANCIALDOCID ) AS FinancialDocTaxView ".Replace(@"
", " "));

        // The CROSS JOIN pairs every form tip with every user-access row, and DISTINCT collapses
        // the repeats. Each tip then appears once per distinct settings USERID, with NULL standing
        // for users that have no settings row.
        text = text.ToUpper().Replace("From UserFormTipsView".ToUpper(), @"From " +
@"( SELECT DISTINCT
  FORMTIPS_SYSTEM.FORMID,
  FORMTIPS_SYSTEM.FORMNAME,
  FORMTIPS_SYSTEM.FORMDESCRIPTION,
  FORMTIPS_SYSTEM.FORMMESSAGE,
  FORMTIPSUSERSETTINGS.USERID
 FROM USERACCESS LEFT OUTER JOIN
    FORMTIPSUSERSETTINGS ON USERACCESS.USERID = FORMTIPSUSERSETTINGS.USERID CROSS JOIN
    FORMTIPS_SYSTEM ) AS UserFormTipsView ".Replace(@"
", " "));
        // Runs after the view expansion on the already upper-cased text. An existing "NVARCHAR"
        // is kept as "NVARCHAR" rather than gaining a second "N".
        text = text.ToUpper().Replace("VARCHAR", "NVARCHAR").Replace("NNVARCHAR", "NVARCHAR");
      }
      return text;
    }

    public IDbConnection Connection { get; set; }

    public string CommandText { get; set; }
    public CommandType CommandType { get; set; }
    public IDbTransaction Transaction { get; set; }
    public int CommandTimeout { get; set; }

    /// <summary>
    /// Returns the same collection on every call, so parameters added through it are the ones the
    /// Execute methods pass on.
    /// </summary>
    public ParameterCollection Parameters
    {
      get { return _parameterCollection; }
    }

    public int ExecuteNonQuery()
    {
      // Logging comes before dispatch, so a command is logged even when the replacement lookup or
      // the execution throws.
      Logging.ccDBCLogger.logSQL(this);
      // A "DBPSP" prefix (case-sensitive) marks the whole CommandText as a replacement class name,
      // which is appended to the Procedures namespace to find it.
      if (CommandText.StartsWith("DBPSP"))
      {
        // If the class exists but does not implement the non-query interface, the 'as' cast yields
        // null and the Execute call then throws NullReferenceException.
        var storedProcedure = GetStoredProcedureReplacement<IStoredProcedureReplacementNonQuery>(CommandText);
        return storedProcedure.Execute(Parameters);
      }

      return DatabaseCalls.ExecuteDynamicNonQuery(CommandText, Parameters, DatabaseName);
    }

    public IDataReader ExecuteReader()
    {
      Logging.ccDBCLogger.logSQL(this);

      if (CommandText.StartsWith("DBPSP"))
      {
        // Same lookup as in ExecuteNonQuery, here requiring the reader interface.
        var storedProcedure = GetStoredProcedureReplacement<IStoredProcedureReplacementReader>(CommandText);
        return storedProcedure.Execute(Parameters);
      }

      return DatabaseCalls.ExecuteDynamicReader(CommandText, Parameters, DatabaseName);
    }

    public object ExecuteScalar()
    {
      Logging.ccDBCLogger.logSQL(this);

      if (CommandText.StartsWith("DBPSP"))
      {
        throw new NotImplementedException();
      }

      // Only plain SQL reaches DatabaseCalls from here.
      return DatabaseCalls.ExecuteDynamicScalar(CommandText, Parameters, DatabaseName);
    }

    /// <summary>
    /// A namespace-qualified but not assembly-qualified name makes Type.GetType search only the
    /// calling assembly and mscorlib. The lookup ignores case, so "DBPSPGetContacts" finds
    /// MiraTro.Components.Database.Procedures.DBPSPGetContacts. The class needs a public
    /// parameterless constructor, and the method returns null when the class is not a T.
    /// </summary>
    public static T GetStoredProcedureReplacement<T>(string commandText) where T : class
    {
      var type = Type.GetType("MiraTro.Components.Database.Procedures." + commandText, false, true);
      if (type == null)
      {
        // throwOnError is false above, so a missing class is reported here instead of inside
        // Type.GetType.
        throw new Exception("Unable to find stored procedure replacement");
      }

      return Activator.CreateInstance(type) as T;
    }
  }

  class NeatConnection : IDbConnection
  {
    private readonly SqlCeConnection _connection;

    /// <summary>
    /// Lets a SqlCeConnection be passed wherever a NeatConnection is expected; each conversion
    /// creates a new wrapper around the same connection.
    /// </summary>
    public static implicit operator NeatConnection(SqlCeConnection connection)
    {
      return new NeatConnection(connection);
    }

    public NeatConnection(SqlCeConnection connection)
    {
      _connection = connection;
    }

    /// <summary>
    /// Exposes the wrapped connection for code that needs SqlCe-specific members.
    /// </summary>
    public SqlCeConnection Connection
    {
      get { return _connection; }
    }

    #region IDbConnection Members

    /// <summary>
    /// Disposing any wrapper disposes the shared SqlCeConnection, so other wrappers made from it by
    /// the implicit conversion are left holding a disposed connection.
    /// </summary>
    public void Dispose()
    {
      _connection.Dispose();
    }

    public IDbTransaction BeginTransaction()
    {
      return _connection.BeginTransaction();
    }

    public IDbTransaction BeginTransaction(IsolationLevel il)
    {
      return _connection.BeginTransaction(il);
    }

    public void Close()
    {
      _connection.Close();
    }

    public void ChangeDatabase(string databaseName)
    {
      _connection.ChangeDatabase(databaseName);
    }

    public IDbCommand CreateCommand()
    {
      return _connection.CreateCommand();
    }

    public void Open()
    {
      _connection.Open();
    }

    public string ConnectionString
    {
      get { return _connection.ConnectionString; }
      set
      {
        _connection.ConnectionString = value;
      }
    }

    public int ConnectionTimeout
    {
      get { return _connection.ConnectionTimeout; }
    }

    public string Database
    {
      get { return _connection.Database; }
    }

    public ConnectionState State
    {
      get { return _connection.State; }
    }


    #endregion
  }
}
