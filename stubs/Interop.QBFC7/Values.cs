// Stand-in for QBFC 7 (QuickBooks Foundation Classes): the typed values of requests and replies,
// each empty until set, and the enumerations the callers compare with.
namespace Interop.QBFC7
{
    /// <summary>
    /// A value of a request or reply field; IsEmpty until it is set.
    /// </summary>
    public class QBValue<T>
    {
        private T _value;
        private bool _bSet;

        internal QBValue()
        {
        }

        public bool IsEmpty()
        {
            return !_bSet;
        }

        public T GetValue()
        {
            return _value;
        }

        public void SetValue(T val)
        {
            _value = val;
            _bSet = true;
        }
    }

    public interface IQBStringType
    {
        bool IsEmpty();

        string GetValue();

        void SetValue(string val);
    }

    public interface IQBENTaxFormType
    {
        bool IsEmpty();

        ENTaxForm GetValue();
    }

    internal class QBString : QBValue<string>, IQBStringType
    {
        internal QBString(string sValue = null)
        {
            if (sValue != null)
            {
                SetValue(sValue);
            }
        }
    }

    internal class QBTaxForm : QBValue<ENTaxForm>, IQBENTaxFormType
    {
    }

    /// <summary>
    /// Any list element (account, vendor) a caller may keep.
    /// </summary>
    public interface IQBBase
    {
    }

    /// <summary>
    /// A reference to a list element by its ListID and/or full name; the ListID wins when both
    /// are set.
    /// </summary>
    public class IQBBaseRef
    {
        private readonly IQBStringType _fullName = new QBString();
        private readonly IQBStringType _listID = new QBString();

        internal IQBBaseRef()
        {
        }

        public IQBStringType FullName
        {
            get { return _fullName; }
        }

        public IQBStringType ListID
        {
            get { return _listID; }
        }
    }

    public enum ENConnectionType
    {
        ctLocalQBD = 1,
        ctLocalQBDLaunchUI = 3
    }

    public enum ENOpenMode
    {
        omSingleUser = 0,
        omMultiUser = 1
    }

    public enum ENTaxForm
    {
        etfForm1040 = 1,
        etfForm1065,
        etfForm1120,
        etfForm1120S,
        etfForm990,
        etfForm990PF,
        etfForm990T,
        etfOtherOrNone
    }

    /// <summary>
    /// QuickBooks' account types; the company file names them the same way.
    /// </summary>
    public enum ENAccountType
    {
        atAccountsPayable = 0,
        atAccountsReceivable,
        atBank,
        atCostOfGoodsSold,
        atCreditCard,
        atEquity,
        atExpense,
        atFixedAsset,
        atIncome,
        atLongTermLiability,
        atNonPosting,
        atOtherAsset,
        atOtherCurrentAsset,
        atOtherCurrentLiability,
        atOtherExpense,
        atOtherIncome
    }

    public enum ENResponseType
    {
        rtAccountQueryRs,
        rtBillAddRs,
        rtBillPaymentCheckAddRs,
        rtBillPaymentCreditCardAddRs,
        rtCompanyQueryRs,
        rtHostQueryRs,
        rtVendorAddRs,
        rtVendorQueryRs
    }
}
