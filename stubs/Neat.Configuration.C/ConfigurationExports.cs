// Stand-in for the native Neat.Configuration.C.dll: the configuration is kept in a dictionary.
using System;
using System.Collections.Generic;
using PriteNia.Common;
using PriteNia.Configuration;
using Neat.Engines.Common;

namespace Neat.Configuration.C
{
    public class ConfigurationExports : NeatExports
    {
        private static readonly Dictionary<NeatConfigurationKey, IntPtr> m_values = new Dictionary<NeatConfigurationKey, IntPtr>();

        public static NeatInteropWrapper.NeatInteropError ncSetConfiguration(NeatConfigurationKey inItemName, string inItemValue)
        {
            lock (m_values)
            {
                IntPtr old;
                if (m_values.TryGetValue(inItemName, out old))
                    ncFreeMemory(old);
                m_values[inItemName] = ToNative(inItemValue);
            }
            return NeatInteropWrapper.NeatInteropError.None;
        }

        /// <summary>
        /// The value stays owned by the configuration; an unset key gives an empty string.
        /// </summary>
        public static NeatInteropWrapper.NeatInteropError ncGetConfiguration(NeatConfigurationKey inItemName, out IntPtr outItemValue)
        {
            lock (m_values)
            {
                if (!m_values.TryGetValue(inItemName, out outItemValue))
                {
                    outItemValue = ToNative(string.Empty);
                    m_values[inItemName] = outItemValue;
                }
            }
            return NeatInteropWrapper.NeatInteropError.None;
        }
    }
}
