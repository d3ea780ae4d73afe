/*
 * Holds one tax form: its id, name and description, its instruction links keyed by year, and its
 * categories keyed by category id.
 */
using System.Collections.Generic;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxForm
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public IDictionary<int, TaxFormInstructions> Instructions { get; set; }

        public IDictionary<int, TaxCategory> Categories { get; set; }
    }
}
