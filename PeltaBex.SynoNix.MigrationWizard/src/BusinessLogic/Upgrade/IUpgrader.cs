/*
 * Upgrades the database from one version to another, with versions compared through IComparable,
 * and reports progress.
 */
using System;
namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic.Upgrade
{
    public interface IUpgrader
    {
        event WorkflowProgressEventHandler ProgressChanged;
        void UpgradeDatabase(IComparable<Version> currentVersion, IComparable<Version> versionToUpgradeTo);
    }
}
