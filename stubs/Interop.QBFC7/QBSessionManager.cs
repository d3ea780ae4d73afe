// Stand-in for QBFC 7 (QuickBooks Foundation Classes) and the QuickBooks host behind it: the
// session manager opens a company file (an XML file holding the company, its accounts, vendors,
// bills and bill payments) and carries out message sets on it, saving each change at once. An
// empty file is set up as a new company with QuickBooks' basic accounts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;

namespace Interop.QBFC7
{
    public interface IQBSessionManager
    {
        void OpenConnection2(string AppID, string AppName, ENConnectionType connType);

        void BeginSession(string qbFile, ENOpenMode openMode);

        IMsgSetRequest CreateMsgSetRequest(string Country, short qbXMLMajorVersion, short qbXMLMinorVersion);

        IMsgSetResponse DoRequests(IMsgSetRequest request);

        void EndSession();

        void CloseConnection();
    }

    /// <summary>
    /// The session manager's interface, as the interop assembly names it.
    /// </summary>
    public interface QBSessionManager : IQBSessionManager
    {
    }

    /// <summary>
    /// One connection to the QuickBooks host with at most one open company file.
    /// </summary>
    public class QBSessionManagerClass : QBSessionManager
    {
        /// <summary>Error code for a company file that cannot be found or read.</summary>
        private const int iFILE_ERROR = unchecked((int)0x80040408);
        /// <summary>Error code QuickBooks gives when the application may not open the file.</summary>
        private const int iPERMISSION_DENIED = -2147220448;
        /// <summary>Error code for a call made without an open connection or session.</summary>
        private const int iNO_SESSION = unchecked((int)0x80040416);

        private bool _bConnected;
        private CompanyFile _company;

        public void OpenConnection2(string AppID, string AppName, ENConnectionType connType)
        {
            _bConnected = true;
        }

        public void BeginSession(string qbFile, ENOpenMode openMode)
        {
            if (!_bConnected)
            {
                throw new COMException("A connection to QuickBooks has not been opened.", iNO_SESSION);
            }
            if (!File.Exists(qbFile))
            {
                throw new COMException("Could not find the QuickBooks company data file '" + qbFile + "'.", iFILE_ERROR);
            }
            try
            {
                _company = new CompanyFile(qbFile);
            }
            catch (UnauthorizedAccessException oEx)
            {
                throw new COMException("This application is not allowed to access the company file: " + oEx.Message, iPERMISSION_DENIED);
            }
            catch (XmlException oEx)
            {
                throw new COMException("'" + qbFile + "' is not a QuickBooks company file: " + oEx.Message, iFILE_ERROR);
            }
        }

        public IMsgSetRequest CreateMsgSetRequest(string Country, short qbXMLMajorVersion, short qbXMLMinorVersion)
        {
            return new IMsgSetRequest();
        }

        public IMsgSetResponse DoRequests(IMsgSetRequest request)
        {
            if (_company == null)
            {
                throw new COMException("A QuickBooks session has not been begun.", iNO_SESSION);
            }
            List<IResponse> lstResponses = new List<IResponse>();
            foreach (Func<CompanyFile, IResponse> oRequest in request.Requests)
            {
                lstResponses.Add(oRequest(_company));
            }
            return new IMsgSetResponse(lstResponses);
        }

        public void EndSession()
        {
            _company = null;
        }

        public void CloseConnection()
        {
            _company = null;
            _bConnected = false;
        }
    }

    /// <summary>
    /// The company file: a QBCompany element (CompanyName, EIN, CompanyWebSite, TaxForm, Country)
    /// holding Account (ListID, Name, FullName, AccountType, IsActive), Vendor (ListID, Name,
    /// IsActive), Bill (with ExpenseLine) and BillPaymentCheck / BillPaymentCreditCard (with
    /// AppliedToTxn) elements.
    /// </summary>
    internal class CompanyFile
    {
        private readonly string _sPath;
        private readonly XDocument _document;

        internal CompanyFile(string sPath)
        {
            _sPath = sPath;
            bool bNew;
            using (FileStream oStream = new FileStream(sPath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
            {
                bNew = oStream.Length == 0;
                if (bNew)
                {
                    _document = NewCompany(Path.GetFileNameWithoutExtension(sPath));
                }
                else
                {
                    _document = XDocument.Load(oStream);
                    if (_document.Root.Name != "QBCompany")
                    {
                        throw new XmlException("The root element is not QBCompany.");
                    }
                }
            }
            if (bNew)
            {
                Save();
            }
        }

        internal XElement Root
        {
            get { return _document.Root; }
        }

        internal void Save()
        {
            _document.Save(_sPath);
        }

        /// <summary>
        /// A new ListID or TxnID, unique in this file.
        /// </summary>
        internal string NewID()
        {
            int iNext = (int?)Root.Attribute("NextID") ?? 1;
            Root.SetAttributeValue("NextID", iNext + 1);
            return (0x80000000L + iNext).ToString("X8") + "-" + (DateTime.UtcNow - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerSecond;
        }

        internal XElement FindByName(string sElement, string sNameAttribute, string sName)
        {
            return Root.Elements(sElement).FirstOrDefault(e => string.Equals((string)e.Attribute(sNameAttribute), sName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The element a reference points to: by ListID when one is given, else by name.
        /// </summary>
        internal XElement Find(string sElement, IQBBaseRef oRef)
        {
            if (!oRef.ListID.IsEmpty())
            {
                return Root.Elements(sElement).FirstOrDefault(e => (string)e.Attribute("ListID") == oRef.ListID.GetValue());
            }
            if (!oRef.FullName.IsEmpty())
            {
                return FindByName(sElement, sElement == "Account" ? "FullName" : "Name", oRef.FullName.GetValue());
            }
            return null;
        }

        internal XElement FindAccount(IQBBaseRef oRef, ENAccountType eType)
        {
            XElement oAccount = Find("Account", oRef);
            return oAccount != null && (string)oAccount.Attribute("AccountType") == eType.ToString() ? oAccount : null;
        }

        internal XElement FirstAccountOfType(ENAccountType eType)
        {
            return Root.Elements("Account").FirstOrDefault(e => (string)e.Attribute("AccountType") == eType.ToString()
                                                                && ((bool?)e.Attribute("IsActive") ?? true));
        }

        internal XElement FindBill(string sTxnID)
        {
            return Root.Elements("Bill").FirstOrDefault(e => (string)e.Attribute("TxnID") == sTxnID);
        }

        /// <summary>
        /// The ListID and name attributes recording a reference, e.g. VendorListID and VendorName.
        /// </summary>
        internal static object[] RefAttributes(string sPrefix, XElement oTarget, string sNameAttribute)
        {
            return new object[]
                   {
                       new XAttribute(sPrefix + "ListID", (string)oTarget.Attribute("ListID")),
                       new XAttribute(sPrefix + sNameAttribute, (string)oTarget.Attribute(sNameAttribute) ?? (string)oTarget.Attribute("Name"))
                   };
        }

        private static XDocument NewCompany(string sName)
        {
            XDocument oDocument = new XDocument(new XElement("QBCompany",
                                                             new XAttribute("CompanyName", sName),
                                                             new XAttribute("Country", "US"),
                                                             new XAttribute("NextID", 1)));
            string[,] arrAccounts = {
                                        { "Checking", "atBank" },
                                        { "Accounts Payable", "atAccountsPayable" },
                                        { "Credit Card", "atCreditCard" },
                                        { "Office Supplies", "atExpense" },
                                        { "Meals and Entertainment", "atExpense" },
                                        { "Travel Expense", "atExpense" }
                                    };
            for (int i = 0; i < arrAccounts.GetLength(0); i++)
            {
                AddAccount(oDocument.Root, arrAccounts[i, 0], arrAccounts[i, 1]);
            }
            return oDocument;
        }

        private static void AddAccount(XElement oRoot, string sName, string sType)
        {
            int iNext = (int)oRoot.Attribute("NextID");
            oRoot.SetAttributeValue("NextID", iNext + 1);
            oRoot.Add(new XElement("Account",
                                   new XAttribute("ListID", (0x80000000L + iNext).ToString("X8") + "-1"),
                                   new XAttribute("Name", sName),
                                   new XAttribute("FullName", sName),
                                   new XAttribute("AccountType", sType),
                                   new XAttribute("IsActive", true)));
        }
    }
}
