/*
 * Links one form's instructions for one year to their URI.
 */
namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxFormInstructions
    {
        public int TaxFormId { get; set; }

        public int Year { get; set; }

        public string Uri { get; set; }
    }
}
