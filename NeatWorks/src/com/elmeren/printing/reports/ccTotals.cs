namespace com.elmeren.printing.reports
{
    /// <summary>
    /// Running total of one grid report column and the X position (inches) its footer total is
    /// lined up with.
    /// </summary>
    internal class ccTotals
    {
        private decimal _total;
        private float _startX;

        public decimal Total
        {
            get { return this._total; }
            set { this._total = value; }
        }

        public float StartX
        {
            get { return this._startX; }
            set { this._startX = value; }
        }
    }
}
