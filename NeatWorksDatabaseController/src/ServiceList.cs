using System;
using System.ServiceProcess;

namespace NeatWorksDatabaseController
{
    /// <summary>
    /// The installed services of a machine. A system without a Windows service manager (Mono on
    /// Linux throws NotImplementedException) has none.
    /// </summary>
    internal static class ServiceList
    {
        public static ServiceController[] GetServices()
        {
            return GetServices(".");
        }

        public static ServiceController[] GetServices(string machineName)
        {
            try
            {
                return ServiceController.GetServices(machineName);
            }
            catch (NotImplementedException)
            {
                return new ServiceController[0];
            }
        }
    }
}
