using System;
using PeltaBex.SynoNix.MigrationWizard.BusinessLogic;

namespace PeltaBex.SynoNix.MigrationWizard.Utilities.Sql
{
    /// <summary>
    /// Reports install progress through Progress while Install runs.
    /// </summary>
    public interface IInstaller
    {
        event WorkflowProgressEventHandler Progress;

        /// <summary>
        /// Installs SQLExpress and SQLEditor
        /// </summary>
        /// <returns>true if successful, false otherwise</returns>
        bool Install();
    }
}
