// Stand-in for QBFC 7 (QuickBooks Foundation Classes): the replies to a message set, read from
// the elements of the company file.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Interop.QBFC7
{
    /// <summary>
    /// The replies of one DoRequests call, one for each request, in order.
    /// </summary>
    public class IMsgSetResponse
    {
        private readonly IResponseList _responseList;

        internal IMsgSetResponse(List<IResponse> responses)
        {
            _responseList = new IResponseList(responses);
        }

        public IResponseList ResponseList
        {
            get { return _responseList; }
        }
    }

    public class IResponseList
    {
        private readonly List<IResponse> _responses;

        internal IResponseList(List<IResponse> responses)
        {
            _responses = responses;
        }

        public int Count
        {
            get { return _responses.Count; }
        }

        public IResponse GetAt(int index)
        {
            return _responses[index];
        }
    }

    /// <summary>
    /// One reply: status 0 with its detail, 1 when a query found nothing, above 1 for an error
    /// with its message, as QuickBooks numbers them.
    /// </summary>
    public class IResponse
    {
        private readonly QBValue<ENResponseType> _type = new QBValue<ENResponseType>();

        internal IResponse(ENResponseType eType, object oDetail, int iStatusCode = 0, string sStatusMessage = "Status OK")
        {
            _type.SetValue(eType);
            Detail = oDetail;
            StatusCode = iStatusCode;
            StatusMessage = sStatusMessage;
        }

        public QBValue<ENResponseType> Type
        {
            get { return _type; }
        }

        /// <summary>
        /// QBFC's IResponse also carries StatusSeverity and RequestID, which this stub does not
        /// keep; only the status code and message tell success from failure.
        /// </summary>
        public object Detail { get; private set; }

        public int StatusCode { get; private set; }

        public string StatusMessage { get; private set; }

        internal static IResponse NothingFound(ENResponseType eType)
        {
            return new IResponse(eType, null, 1, "A query request did not find a matching object in QuickBooks");
        }

        internal static IResponse Error(ENResponseType eType, int iStatusCode, string sMessage)
        {
            return new IResponse(eType, null, iStatusCode, sMessage);
        }

        internal static IResponse InvalidReference(ENResponseType eType, string sWhat, IQBBaseRef oRef, string sWhere)
        {
            string sName = !oRef.FullName.IsEmpty() ? oRef.FullName.GetValue() : (!oRef.ListID.IsEmpty() ? oRef.ListID.GetValue() : "");
            return Error(eType, 3140, "There is an invalid reference to QuickBooks " + sWhat + " \"" + sName + "\" in the " + sWhere + ".");
        }
    }

    public class ICompanyRet
    {
        private readonly XElement _company;

        internal ICompanyRet(XElement company)
        {
            _company = company;
        }

        public IQBStringType CompanyName
        {
            get { return new QBString((string)_company.Attribute("CompanyName")); }
        }

        public IQBStringType CompanyWebSite
        {
            get { return new QBString((string)_company.Attribute("CompanyWebSite")); }
        }

        public IQBStringType EIN
        {
            get { return new QBString((string)_company.Attribute("EIN")); }
        }

        /// <summary>
        /// The US tax form; a Canadian company has none, and asking the US message set for it fails.
        /// </summary>
        public IQBENTaxFormType TaxForm
        {
            get
            {
                if ((string)_company.Attribute("Country") == "CA")
                {
                    throw new COMException("TaxForm is not available for a Canadian company file.");
                }
                QBTaxForm oTaxForm = new QBTaxForm();
                string sTaxForm = (string)_company.Attribute("TaxForm");
                if (!string.IsNullOrEmpty(sTaxForm))
                {
                    oTaxForm.SetValue((ENTaxForm)Enum.Parse(typeof(ENTaxForm), sTaxForm));
                }
                return oTaxForm;
            }
        }
    }

    public class IHostRet
    {
        private readonly XElement _company;

        internal IHostRet(XElement company)
        {
            _company = company;
        }

        public IQBStringType Country
        {
            get { return new QBString((string)_company.Attribute("Country") ?? "US"); }
        }
    }

    public class IAccountRetList
    {
        internal readonly List<IAccountRet> Items = new List<IAccountRet>();

        internal IAccountRetList()
        {
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public IAccountRet GetAt(int index)
        {
            return Items[index];
        }
    }

    /// <summary>
    /// Only the list ID, the names, the active flag and the account type are read from the element,
    /// while QBFC's IAccountRet also has members such as ParentRef, Sublevel and Balance.
    /// </summary>
    public class IAccountRet : IQBBase
    {
        private readonly QBValue<bool> _isActive = new QBValue<bool>();
        private readonly QBValue<ENAccountType> _accountType = new QBValue<ENAccountType>();

        internal IAccountRet(XElement account)
        {
            ListID = new QBString((string)account.Attribute("ListID"));
            Name = new QBString((string)account.Attribute("Name"));
            FullName = new QBString((string)account.Attribute("FullName") ?? (string)account.Attribute("Name"));
            _isActive.SetValue((bool?)account.Attribute("IsActive") ?? true);
            _accountType.SetValue((ENAccountType)Enum.Parse(typeof(ENAccountType), (string)account.Attribute("AccountType")));
        }

        public IQBStringType ListID { get; private set; }

        public IQBStringType Name { get; private set; }

        public IQBStringType FullName { get; private set; }

        public QBValue<bool> IsActive
        {
            get { return _isActive; }
        }

        public QBValue<ENAccountType> AccountType
        {
            get { return _accountType; }
        }
    }

    public class IVendorRetList
    {
        internal readonly List<IVendorRet> Items = new List<IVendorRet>();

        internal IVendorRetList()
        {
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public IVendorRet GetAt(int index)
        {
            return Items[index];
        }
    }

    public class IVendorRet : IQBBase
    {
        private readonly QBValue<bool> _isActive = new QBValue<bool>();

        internal IVendorRet(XElement vendor)
        {
            ListID = new QBString((string)vendor.Attribute("ListID"));
            Name = new QBString((string)vendor.Attribute("Name"));
            _isActive.SetValue((bool?)vendor.Attribute("IsActive") ?? true);
        }

        public IQBStringType ListID { get; private set; }

        public IQBStringType Name { get; private set; }

        public QBValue<bool> IsActive
        {
            get { return _isActive; }
        }
    }

    /// <summary>
    /// The bill as added, with the A/P account it was booked to.
    /// </summary>
    public class IBillRet
    {
        private readonly IQBBaseRef _apAccountRef = new IQBBaseRef();

        internal IBillRet(XElement bill, XElement apAccount)
        {
            TxnID = new QBString((string)bill.Attribute("TxnID"));
            _apAccountRef.ListID.SetValue((string)apAccount.Attribute("ListID"));
            _apAccountRef.FullName.SetValue((string)apAccount.Attribute("FullName") ?? (string)apAccount.Attribute("Name"));
        }

        public IQBStringType TxnID { get; private set; }

        public IQBBaseRef APAccountRef
        {
            get { return _apAccountRef; }
        }
    }
}
