using DataDynamics.ActiveReports;

namespace com.elmeren.printing.reports
{
    /// <summary>
    /// One column of the grid report: its header label, its row cell and what the column holds.
    /// A column is only printed while InUse; the row cell takes its value from the data source
    /// column named by DataField.
    /// </summary>
    internal class ccReportColumn
    {
        private readonly Label _columnHeaderLabel;
        private readonly TextBox _columnRowText;
        private string _label2 = "";
        private bool _inUse;
        private bool _totalField;
        private bool _isAmountField;
        private bool _addItDude;
        private string _text;
        private float _width = 1f;
        private enumColumnType _columnType = enumColumnType.iOTHER_VALUE;
        private TextAlignment _alignment = TextAlignment.Left;

        /// <summary>
        /// Total of the column; only money columns, total fields and the amount column have one.
        /// </summary>
        public ccTotals _totals;

        public ccReportColumn(Label oColumnHeaderLabel, TextBox oColumnRowText)
        {
            this._columnHeaderLabel = oColumnHeaderLabel;
            this._columnRowText = oColumnRowText;
        }

        #region Properties

        public Label ColumnHeaderLabel
        {
            get { return this._columnHeaderLabel; }
        }

        public TextBox ColumnRowText
        {
            get { return this._columnRowText; }
        }

        /// <summary>
        /// The caption of the column. It is shown in the header and in front of the column's total.
        /// </summary>
        public string Label2
        {
            get { return this._label2; }
            set
            {
                this._label2 = value ?? "";
                this._columnHeaderLabel.Text = this._label2;
            }
        }

        /// <summary>
        /// The data source column the row cell is bound to.
        /// </summary>
        public string DataField
        {
            get { return this._columnRowText.DataField; }
            set { this._columnRowText.DataField = value ?? ""; }
        }

        public bool InUse
        {
            get { return this._inUse; }
            set
            {
                this._inUse = value;
                this._columnHeaderLabel.Visible = value;
                this._columnRowText.Visible = value;
            }
        }

        /// <summary>
        /// A total field adds the row's amount to its total for every row where it is checked.
        /// </summary>
        public bool TotalField
        {
            get { return this._totalField; }
            set
            {
                this._totalField = value;
                if (value && this._totals == null)
                {
                    this._totals = new ccTotals();
                }
            }
        }

        /// <summary>
        /// The amount column of the report; its value is what the total fields add up.
        /// </summary>
        public bool IsAmountField
        {
            get { return this._isAmountField; }
            set { this._isAmountField = value; }
        }

        /// <summary>
        /// Set per row: true when this row's amount is to be added to the column's total.
        /// </summary>
        public bool AddItDude
        {
            get { return this._addItDude; }
            set { this._addItDude = value; }
        }

        /// <summary>
        /// Text that replaces the bound value of the row cell; null leaves the bound value.
        /// </summary>
        public string Text
        {
            get { return this._text; }
            set { this._text = value; }
        }

        public float Width
        {
            get { return this._width; }
            set
            {
                this._width = value;
                this._columnRowText.Width = value;
            }
        }

        public enumColumnType ColumnType
        {
            get { return this._columnType; }
            set { this._columnType = value; }
        }

        public TextAlignment Alignment
        {
            get { return this._alignment; }
            set { this._alignment = value; }
        }

        #endregion
    }
}
