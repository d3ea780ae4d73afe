/*
 * Answers two questions about the machine: whether Windows is 64-bit, judged by whether
 * HKLM\SOFTWARE\Wow6432Node can be opened, and what the Local System account is called, found by
 * translating its well-known SID rather than by using a fixed name.
 */
using System.Security.Principal;
using Microsoft.Win32;

namespace PeltaBex.SynoNix.MigrationWizard.Utilities
{
    internal class SystemUtilities : ISystemUtilities
    {
        public bool IsCurrentOS64Bit
        {
            get
            {
                // The Wow6432Node registry key only exists on a 64 bit OS,
                // so if it can be opened, it's a 64 bit OS.

                RegistryKey localMachineKey = Registry.LocalMachine;
                // OpenSubKey returns null rather than throwing when the key is absent, so the null
                // test below gives the answer.
                RegistryKey softwareKey = localMachineKey.OpenSubKey(@"SOFTWARE\Wow6432Node");

                return softwareKey != null;
            }
        }

        public string SystemAccountName
        {
            get
            {
                // When translating SID's to user names this is the magic key that resolves to the Local System account

                var localSystem = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                // Translate gives the "domain\name" form, such as NT AUTHORITY\SYSTEM on English
                // Windows.
                var localSystemAccount = (NTAccount)localSystem.Translate(typeof (NTAccount));
                return localSystemAccount.ToString();
            }
        }
    }
}
