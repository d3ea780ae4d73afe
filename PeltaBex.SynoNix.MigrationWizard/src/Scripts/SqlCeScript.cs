/*
 * Carries a Sql text together with a Version string, with no behavior of its own.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.Scripts
{
    public class SqlCeScript
    {
        public string Version { get; set; }
        public string Sql { get; set; }
    }
}
