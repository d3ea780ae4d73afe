/*
 * Runs one data validation pass that takes no arguments and returns no value.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Convert.Validation
{
    public interface IDatabaseDataValidator
    {
        void Validate();
    }
}
