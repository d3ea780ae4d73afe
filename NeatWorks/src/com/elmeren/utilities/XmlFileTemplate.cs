namespace com.elmeren.utilities
{
    /// <summary>
    /// The element names of a list's XML copy, which the scanning engines read as a data set: a
    /// root element, then one item element per entry holding its ID and its value (the value is
    /// the item's second column).
    /// </summary>
    internal class XmlFileTemplate
    {
        private readonly string _rootTagName;
        private readonly string _itemTagName;
        private readonly string _idTagName;
        private readonly string _valueTagName;

        public XmlFileTemplate(string rootTagName, string itemTagName, string idTagName, string valueTagName)
        {
            _rootTagName = rootTagName;
            _itemTagName = itemTagName;
            _idTagName = idTagName;
            _valueTagName = valueTagName;
        }

        public string RootTagName { get { return _rootTagName; } }
        public string ItemTagName { get { return _itemTagName; } }
        public string IdTagName { get { return _idTagName; } }
        public string ValueTagName { get { return _valueTagName; } }
    }

    /// <summary>
    /// The templates of the vendor, payment type and expense category lists.
    /// </summary>
    internal static class XmlFileTemplates
    {
        public static readonly XmlFileTemplate VendorListTemplate = new XmlFileTemplate("Vendors", "Vendor", "VendorId", "VendorName");
        public static readonly XmlFileTemplate PaymentTypeListTemplate = new XmlFileTemplate("PaymentTypes", "PaymentType", "PaymentTypeId", "PaymentTypeName");
        public static readonly XmlFileTemplate ExpenseCategoryListTemplate = new XmlFileTemplate("ExpenseCategories", "ExpenseCategory", "ExpenseCategoryId", "ExpenseCategoryName");
    }
}
