// Stand-in for QBFC 7 (QuickBooks Foundation Classes): a message set of requests and the requests
// the callers append; each request is carried out on the company file by the session.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace Interop.QBFC7
{
    /// <summary>
    /// The requests of one DoRequests call, carried out in the order they were appended.
    /// </summary>
    public class IMsgSetRequest
    {
        /// <summary>
        /// Each request is kept as a function run later on the company file, while QBFC turns the
        /// appended requests into a qbXML message for QuickBooks; members of the QBFC class such as
        /// Attributes and ToXMLString are not present in this stub.
        /// </summary>
        internal readonly List<Func<CompanyFile, IResponse>> Requests = new List<Func<CompanyFile, IResponse>>();

        internal IMsgSetRequest()
        {
        }

        public void AppendCompanyQueryRq()
        {
            Requests.Add(oCompany => new IResponse(ENResponseType.rtCompanyQueryRs, new ICompanyRet(oCompany.Root)));
        }

        public IHostQuery AppendHostQueryRq()
        {
            IHostQuery oQuery = new IHostQuery();
            Requests.Add(oCompany => new IResponse(ENResponseType.rtHostQueryRs, new IHostRet(oCompany.Root)));
            return oQuery;
        }

        public void AppendAccountQueryRq()
        {
            Requests.Add(oCompany =>
            {
                IAccountRetList oList = new IAccountRetList();
                foreach (XElement oAccount in oCompany.Root.Elements("Account"))
                {
                    oList.Items.Add(new IAccountRet(oAccount));
                }
                return oList.Count == 0 ? IResponse.NothingFound(ENResponseType.rtAccountQueryRs) : new IResponse(ENResponseType.rtAccountQueryRs, oList);
            });
        }

        public void AppendVendorQueryRq()
        {
            Requests.Add(oCompany =>
            {
                IVendorRetList oList = new IVendorRetList();
                foreach (XElement oVendor in oCompany.Root.Elements("Vendor"))
                {
                    oList.Items.Add(new IVendorRet(oVendor));
                }
                return oList.Count == 0 ? IResponse.NothingFound(ENResponseType.rtVendorQueryRs) : new IResponse(ENResponseType.rtVendorQueryRs, oList);
            });
        }

        public IVendorAdd AppendVendorAddRq()
        {
            IVendorAdd oAdd = new IVendorAdd();
            Requests.Add(oAdd.Process);
            return oAdd;
        }

        public IBillAdd AppendBillAddRq()
        {
            IBillAdd oAdd = new IBillAdd();
            Requests.Add(oAdd.Process);
            return oAdd;
        }

        public IBillPaymentCheckAdd AppendBillPaymentCheckAddRq()
        {
            IBillPaymentCheckAdd oAdd = new IBillPaymentCheckAdd();
            Requests.Add(oAdd.Process);
            return oAdd;
        }

        public IBillPaymentCreditCardAdd AppendBillPaymentCreditCardAddRq()
        {
            IBillPaymentCreditCardAdd oAdd = new IBillPaymentCreditCardAdd();
            Requests.Add(oAdd.Process);
            return oAdd;
        }
    }

    /// <summary>
    /// A host query; the reply always holds the country, whatever elements are listed.
    /// </summary>
    public class IHostQuery
    {
        private readonly List<string> _includeRetElementList = new List<string>();

        internal IHostQuery()
        {
        }

        public List<string> IncludeRetElementList
        {
            get { return _includeRetElementList; }
        }
    }

    /// <summary>
    /// A list of lines appended to a request.
    /// </summary>
    public class QBAddList<T>
    {
        private readonly Func<T> _create;
        internal readonly List<T> Items = new List<T>();

        internal QBAddList(Func<T> create)
        {
            _create = create;
        }

        public T Append()
        {
            T oItem = _create();
            Items.Add(oItem);
            return oItem;
        }
    }

    /// <summary>
    /// Adds a vendor; the name must be new and at most 41 characters, as in QuickBooks.
    /// </summary>
    public class IVendorAdd
    {
        private readonly IQBStringType _name = new QBString();
        private readonly QBValue<bool> _isActive = new QBValue<bool>();

        internal IVendorAdd()
        {
        }

        public IQBStringType Name
        {
            get { return _name; }
        }

        public QBValue<bool> IsActive
        {
            get { return _isActive; }
        }

        internal IResponse Process(CompanyFile oCompany)
        {
            string sName = _name.IsEmpty() ? "" : _name.GetValue().Trim();
            if (sName.Length == 0 || sName.Length > 41)
            {
                return IResponse.Error(ENResponseType.rtVendorAddRs, 3070, "The string \"" + sName + "\" in the field \"Name\" is empty or too long.");
            }
            if (oCompany.FindByName("Vendor", "Name", sName) != null)
            {
                return IResponse.Error(ENResponseType.rtVendorAddRs, 3100, "The name \"" + sName + "\" of the list element is already in use.");
            }
            XElement oVendor = new XElement("Vendor",
                                            new XAttribute("ListID", oCompany.NewID()),
                                            new XAttribute("Name", sName),
                                            new XAttribute("IsActive", _isActive.IsEmpty() || _isActive.GetValue()));
            oCompany.Root.Add(oVendor);
            oCompany.Save();
            return new IResponse(ENResponseType.rtVendorAddRs, new IVendorRet(oVendor));
        }
    }

    /// <summary>
    /// Adds a bill from a vendor with its expense lines; without an A/P account the company's
    /// first one is used.
    /// </summary>
    public class IBillAdd
    {
        private readonly IQBBaseRef _vendorRef = new IQBBaseRef();
        private readonly IQBBaseRef _apAccountRef = new IQBBaseRef();
        private readonly QBValue<DateTime> _txnDate = new QBValue<DateTime>();
        private readonly QBValue<DateTime> _dueDate = new QBValue<DateTime>();
        private readonly QBAddList<IExpenseLineAdd> _expenseLineAddList = new QBAddList<IExpenseLineAdd>(() => new IExpenseLineAdd());

        internal IBillAdd()
        {
        }

        public IQBBaseRef VendorRef
        {
            get { return _vendorRef; }
        }

        public IQBBaseRef APAccountRef
        {
            get { return _apAccountRef; }
        }

        public QBValue<DateTime> TxnDate
        {
            get { return _txnDate; }
        }

        public QBValue<DateTime> DueDate
        {
            get { return _dueDate; }
        }

        public QBAddList<IExpenseLineAdd> ExpenseLineAddList
        {
            get { return _expenseLineAddList; }
        }

        internal IResponse Process(CompanyFile oCompany)
        {
            const ENResponseType eType = ENResponseType.rtBillAddRs;
            XElement oVendor = oCompany.Find("Vendor", _vendorRef);
            if (oVendor == null)
            {
                return IResponse.InvalidReference(eType, "Vendor", _vendorRef, "Bill");
            }
            XElement oAPAccount = _apAccountRef.ListID.IsEmpty() && _apAccountRef.FullName.IsEmpty()
                                      ? oCompany.FirstAccountOfType(ENAccountType.atAccountsPayable)
                                      : oCompany.FindAccount(_apAccountRef, ENAccountType.atAccountsPayable);
            if (oAPAccount == null)
            {
                return IResponse.InvalidReference(eType, "Accounts Payable account", _apAccountRef, "Bill");
            }

            DateTime dtTxnDate = _txnDate.IsEmpty() ? DateTime.Today : _txnDate.GetValue();
            XElement oBill = new XElement("Bill",
                                          new XAttribute("TxnID", oCompany.NewID()),
                                          new XAttribute("TxnDate", dtTxnDate.ToString("yyyy-MM-dd")),
                                          new XAttribute("DueDate", (_dueDate.IsEmpty() ? dtTxnDate : _dueDate.GetValue()).ToString("yyyy-MM-dd")),
                                          CompanyFile.RefAttributes("Vendor", oVendor, "Name"),
                                          CompanyFile.RefAttributes("APAccount", oAPAccount, "FullName"));
            double dTotal = 0;
            foreach (IExpenseLineAdd oLine in _expenseLineAddList.Items)
            {
                XElement oAccount = oCompany.Find("Account", oLine.AccountRef);
                if (oAccount == null)
                {
                    return IResponse.InvalidReference(eType, "Account", oLine.AccountRef, "Bill");
                }
                double dAmount = oLine.Amount.IsEmpty() ? 0 : oLine.Amount.GetValue();
                dTotal += dAmount;
                oBill.Add(new XElement("ExpenseLine",
                                       CompanyFile.RefAttributes("Account", oAccount, "FullName"),
                                       new XAttribute("Amount", dAmount.ToString(CultureInfo.InvariantCulture)),
                                       new XAttribute("Memo", oLine.Memo.IsEmpty() ? "" : oLine.Memo.GetValue())));
            }
            oBill.Add(new XAttribute("AmountDue", dTotal.ToString(CultureInfo.InvariantCulture)));
            oCompany.Root.Add(oBill);
            oCompany.Save();
            return new IResponse(eType, new IBillRet(oBill, oAPAccount));
        }
    }

    /// <summary>
    /// One expense line of a bill.
    /// </summary>
    public class IExpenseLineAdd
    {
        private readonly IQBBaseRef _accountRef = new IQBBaseRef();
        private readonly QBValue<double> _amount = new QBValue<double>();
        private readonly IQBStringType _memo = new QBString();

        internal IExpenseLineAdd()
        {
        }

        public IQBBaseRef AccountRef
        {
            get { return _accountRef; }
        }

        public QBValue<double> Amount
        {
            get { return _amount; }
        }

        public IQBStringType Memo
        {
            get { return _memo; }
        }
    }

    /// <summary>
    /// The part of a bill payment that pays one bill.
    /// </summary>
    public class IAppliedToTxnAdd
    {
        private readonly IQBStringType _txnID = new QBString();
        private readonly QBValue<double> _paymentAmount = new QBValue<double>();

        internal IAppliedToTxnAdd()
        {
        }

        public IQBStringType TxnID
        {
            get { return _txnID; }
        }

        public QBValue<double> PaymentAmount
        {
            get { return _paymentAmount; }
        }
    }

    /// <summary>
    /// The printing details of a bill payment check.
    /// </summary>
    public class IORCheckPrint
    {
        private readonly IQBStringType _refNumber = new QBString();

        internal IORCheckPrint()
        {
        }

        public IQBStringType RefNumber
        {
            get { return _refNumber; }
        }
    }

    /// <summary>
    /// What both kinds of bill payment share: payee, A/P account and the bills paid, each of
    /// which must be an open bill of that payee with at least the amount due.
    /// </summary>
    public abstract class BillPaymentAdd
    {
        private readonly IQBBaseRef _payeeEntityRef = new IQBBaseRef();
        private readonly IQBBaseRef _apAccountRef = new IQBBaseRef();
        private readonly QBValue<DateTime> _txnDate = new QBValue<DateTime>();
        private readonly QBAddList<IAppliedToTxnAdd> _appliedToTxnAddList = new QBAddList<IAppliedToTxnAdd>(() => new IAppliedToTxnAdd());

        internal BillPaymentAdd()
        {
        }

        public IQBBaseRef PayeeEntityRef
        {
            get { return _payeeEntityRef; }
        }

        public IQBBaseRef APAccountRef
        {
            get { return _apAccountRef; }
        }

        public QBValue<DateTime> TxnDate
        {
            get { return _txnDate; }
        }

        public QBAddList<IAppliedToTxnAdd> AppliedToTxnAddList
        {
            get { return _appliedToTxnAddList; }
        }

        internal IResponse Process(CompanyFile oCompany, ENResponseType eType, string sElement, string sAccountName, IQBBaseRef oAccountRef,
                                   ENAccountType eAccountType, XAttribute oRefNumber = null)
        {
            XElement oPayee = oCompany.Find("Vendor", _payeeEntityRef);
            if (oPayee == null)
            {
                return IResponse.InvalidReference(eType, "Vendor", _payeeEntityRef, "bill payment");
            }
            XElement oAccount = oCompany.FindAccount(oAccountRef, eAccountType);
            if (oAccount == null)
            {
                return IResponse.InvalidReference(eType, sAccountName, oAccountRef, "bill payment");
            }
            XElement oAPAccount = oCompany.FindAccount(_apAccountRef, ENAccountType.atAccountsPayable);
            if (oAPAccount == null)
            {
                return IResponse.InvalidReference(eType, "Accounts Payable account", _apAccountRef, "bill payment");
            }

            XElement oPayment = new XElement(sElement,
                                             new XAttribute("TxnID", oCompany.NewID()),
                                             new XAttribute("TxnDate", (_txnDate.IsEmpty() ? DateTime.Today : _txnDate.GetValue()).ToString("yyyy-MM-dd")),
                                             CompanyFile.RefAttributes("Payee", oPayee, "Name"),
                                             CompanyFile.RefAttributes(sAccountName.Replace(" ", ""), oAccount, "FullName"),
                                             CompanyFile.RefAttributes("APAccount", oAPAccount, "FullName"),
                                             oRefNumber);
            // An empty AppliedToTxnAddList is accepted here, so a payment that pays no bill is
            // saved, whereas the qbXML bill payment requests require at least one applied
            // transaction.
            foreach (IAppliedToTxnAdd oApplied in _appliedToTxnAddList.Items)
            {
                string sTxnID = oApplied.TxnID.IsEmpty() ? "" : oApplied.TxnID.GetValue();
                XElement oBill = oCompany.FindBill(sTxnID);
                if (oBill == null || (string)oBill.Attribute("VendorListID") != (string)oPayee.Attribute("ListID")
                    || (string)oBill.Attribute("APAccountListID") != (string)oAPAccount.Attribute("ListID"))
                {
                    return IResponse.Error(eType, 3120, "Object \"" + sTxnID + "\" specified in the request cannot be found.");
                }
                double dAmount = oApplied.PaymentAmount.IsEmpty() ? 0 : oApplied.PaymentAmount.GetValue();
                double dDue = (double)oBill.Attribute("AmountDue");
                if (dAmount > dDue + 0.005)
                {
                    return IResponse.Error(eType, 3250, "The payment amount " + dAmount + " is more than the amount due " + dDue + " on the bill.");
                }
                oBill.SetAttributeValue("AmountDue", (dDue - dAmount).ToString(CultureInfo.InvariantCulture));
                oPayment.Add(new XElement("AppliedToTxn", new XAttribute("TxnID", sTxnID),
                                          new XAttribute("PaymentAmount", dAmount.ToString(CultureInfo.InvariantCulture))));
            }
            oCompany.Root.Add(oPayment);
            oCompany.Save();
            return new IResponse(eType, oPayment);
        }
    }

    /// <summary>
    /// Pays bills by check from a bank account.
    /// </summary>
    public class IBillPaymentCheckAdd : BillPaymentAdd
    {
        private readonly IQBBaseRef _bankAccountRef = new IQBBaseRef();
        private readonly IORCheckPrint _orCheckPrint = new IORCheckPrint();

        internal IBillPaymentCheckAdd()
        {
        }

        public IQBBaseRef BankAccountRef
        {
            get { return _bankAccountRef; }
        }

        public IORCheckPrint ORCheckPrint
        {
            get { return _orCheckPrint; }
        }

        internal IResponse Process(CompanyFile oCompany)
        {
            return Process(oCompany, ENResponseType.rtBillPaymentCheckAddRs, "BillPaymentCheck", "Bank Account", _bankAccountRef, ENAccountType.atBank,
                           new XAttribute("RefNumber", _orCheckPrint.RefNumber.IsEmpty() ? "" : _orCheckPrint.RefNumber.GetValue()));
        }
    }

    /// <summary>
    /// Pays bills by credit card.
    /// </summary>
    public class IBillPaymentCreditCardAdd : BillPaymentAdd
    {
        private readonly IQBBaseRef _creditCardAccountRef = new IQBBaseRef();

        internal IBillPaymentCreditCardAdd()
        {
        }

        public IQBBaseRef CreditCardAccountRef
        {
            get { return _creditCardAccountRef; }
        }

        internal IResponse Process(CompanyFile oCompany)
        {
            return Process(oCompany, ENResponseType.rtBillPaymentCreditCardAddRs, "BillPaymentCreditCard", "Credit Card Account", _creditCardAccountRef, ENAccountType.atCreditCard);
        }
    }
}
