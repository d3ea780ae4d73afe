/*
 * Defines a delegate with no parameters that returns void; inside this namespace it is found
 * before System.Action.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.Utilities
{
    public delegate void Action();
}
