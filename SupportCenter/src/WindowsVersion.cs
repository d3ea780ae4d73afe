/*
 * Builds readable text about the running Windows system: a name from Environment.OSVersion, the
 * service pack string and an edition label. GetServicePack and GetOSProductType fill an
 * OSVERSIONINFO through the Win32 GetVersionEx call. For major version 6, the edition comes
 * instead from VistaVersion, which asks GetProductInfo for a ProductType code and turns it into
 * that member's Description text. All public members are static and keep no state between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;


namespace SupportCenter
{
    public class WindowsVersion
    {
        /// <summary>
        /// Marshalled sequentially by reference to GetVersionEx, so field order and sizes must
        /// match the Win32 OSVERSIONINFOEX layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OSVERSIONINFO
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            /// <summary>
            /// Held inline as a fixed block of 128 characters, because the API writes the text into
            /// the structure itself.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        /// <summary>
        /// Resolves the edition name for major version 6 and above through GetProductInfo.
        /// </summary>
        private class VistaVersion
        {
            /// <summary>
            /// Writes the edition code into the out parameter, which is read as a ProductType
            /// value.
            /// </summary>
            [DllImport("Kernel32.dll")]
            static extern bool GetProductInfo(
                int osMajorVersion,
                int osMinorVersion,
                int spMajorVersion,
                int spMinorVersion,
                out ProductType edition);

            internal static String GetProductType()
            {
                ProductType pt = ProductType.Undefined;
                Version osv = System.Environment.OSVersion.Version;
                // Below major version 6 the call is skipped and pt stays Undefined, which returns
                // "Unknown".
                if (osv.Major >= 6)
                {
                    GetProductInfo(osv.Major,
                                   osv.Minor,
                                   osv.MajorRevision,
                                   osv.MinorRevision,
                                   out pt);
                }

                // Finds the enum member by name to read its Description; for example, Enterprise
                // yields "Enterprise Edition".
                MemberInfo[] enums = typeof(ProductType).GetMember(pt.ToString());
                if (enums.Length > 0)
                {
                    object[] descriptions = enums[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (descriptions.Length > 0)
                    {
                        return ((DescriptionAttribute)descriptions[0]).Description;
                    }
                }
                // A code with no matching member gives its numeric text, e.g. 48 returns "48".
                return pt.ToString();
            }

            /// <summary>
            /// The uint base lets the largest listed value, which is above int.MaxValue, fit in the
            /// enum.
            /// </summary>
            enum ProductType : uint
            {
                [Description("Business Edition")]
                Business = 0x00000006,
                [Description("Business N Edition")]
                BusinessN = 0x00000010,
                [Description("Cluster Server Edition")]
                ClusterServer = 0x00000012,
                [Description("Server Datacenter Edition (full installation)")]
                DatacenterServer = 0x00000008,
                [Description("Server Datacenter Edition (core installation)")]
                DatacenterServerCore = 0x0000000C,
                [Description("Enterprise Edition")]
                Enterprise = 0x00000004,
                [Description("Server Enterprise Edition (full installation)")]
                EnterpriseServer = 0x0000000A,
                [Description("Server Enterprise Edition (core installation)")]
                EnterpriseServerCore = 0x0000000E,
                [Description("Server Enterprise Edition for Itanium-based Systems")]
                EnterpriseServerIa64 = 0x0000000F,
                [Description("Home Basic Edition")]
                HomeBasic = 0x00000002,
                [Description("Home Basic N Edition")]
                HomeBasicN = 0x00000005,
                [Description("Home Premium Edition")]
                HomePremium = 0x00000003,
                [Description("Home Server Edition")]
                HomeServer = 0x00000013,
                [Description("Server for Small Business Edition")]
                ServerForSmallbusiness = 0x00000018,
                [Description("Small Business Server")]
                SmallbusinessServer = 0x00000009,
                [Description("Small Business Server Premium Edition")]
                SmallbusinessServerPremium = 0x00000019,
                [Description("Server Standard Edition (full installation)")]
                StandardServer = 0x00000007,
                [Description("Server Standard Edition (core installation)")]
                StandardServerCore = 0x0000000D,
                [Description("Starter Edition")]
                Starter = 0x0000000B,
                [Description("Storage Server Enterprise Edition")]
                StorageEnterpriseServer = 0x00000017,
                [Description("Storage Server Express Edition")]
                StorageExpressServer = 0x00000014,
                [Description("Storage Server Standard Edition")]
                StorageStandardServer = 0x00000015,
                [Description("Storage Server Workgroup Edition")]
                StorageWorkgroupServer = 0x00000016,
                [Description("Unknown")]
                Undefined = 0x00000000,
                [Description("Unlicensed")]
                Unlicensed = 0xABCDABCD,
                [Description("Ultimate Edition")]
                Ultimate = 0x00000001,
                [Description("Web Server Edition")]
                WebServer = 0x00000011,
            }
        }


        /// <summary>
        /// Compared with wProductType and wSuiteMask in GetOSProductType.
        /// </summary>
        private const int VER_NT_WORKSTATION = 1;
        private const int VER_NT_SERVER = 3;
        private const int VER_SUITE_PERSONAL = 0x00000200;


        [DllImport("kernel32.Dll")]
        private static extern short GetVersionEx(ref OSVERSIONINFO o);

        /// <summary>
        /// Returns the service pack text reported by GetVersionEx, or "None" when it is empty.
        /// </summary>
        public static string GetServicePack()
        {
            OSVERSIONINFO osvi = new OSVERSIONINFO();
            // The size field must be set before the call so the API knows which structure layout
            // it has been given.
            osvi.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFO));
            GetVersionEx(ref osvi);
            if (osvi.szCSDVersion != string.Empty)
                return osvi.szCSDVersion;
            else
                return "None";
        }
        /// <summary>
        /// Maps platform and version numbers to a name; anything unmatched, e.g. version 6.2 or
        /// major 10, stays "UNKNOWN".
        /// </summary>
        public static string GetOSName()
        {
            OperatingSystem OS = Environment.OSVersion;
            string osName = "UNKNOWN";

            switch (OS.Platform)
            {
                case PlatformID.Win32Windows:
                    // On this platform branch the name is chosen by the minor version alone.
                    switch (OS.Version.Minor)
                    {
                        case 0:
                            osName = "Windows 95";
                            break;
                        case 10:
                            if (OS.Version.Revision.ToString() == "2222A")
                                osName = "Windows 98 Second Edition";
                            else
                                osName = "Windows 98";
                            break;
                        case 90:
                            osName = "Windows Me";
                            break;
                    }
                    break;
                case PlatformID.Win32NT:
                    switch (OS.Version.Major)
                    {
                        // Major version 3 always gives the 3.51 name, whatever the minor version.
                        case 3:
                            osName = "Windows NT 3.51";
                            break;
                        case 4:
                            osName = "Windows NT 4.0";
                            break;
                        case 5:
                            // A 5.x minor version above 2 leaves the name as "UNKNOWN".
                            if (OS.Version.Minor == 0)
                                osName = "Windows 2000";
                            else if (OS.Version.Minor == 1)
                                osName = "Windows XP";
                            else if (OS.Version.Minor == 2)
                                osName = "Windows Server 2003";
                            break;
                        case 6:
                            switch (OS.Version.Minor)
                            {
                                case 0:
                                    osName = "Windows Vista";
                                    break;
                                case 1:
                                    osName = "Windows 7";
                                    break;
                            }
                            break;
                    }
                    break;
            }
            return osName;
        }

        /// <summary>
        /// Returns an edition suffix chosen by the major version; the results for versions 4 and 5
        /// start with a space, while the major-6 path returns the description without one.
        /// </summary>
        public static string GetOSProductType()
        {
            OSVERSIONINFO osv = new OSVERSIONINFO();
            OperatingSystem OS = Environment.OSVersion;
            osv.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFO));
            GetVersionEx(ref osv);

            // Version 4 distinguishes only workstation and server; any other product type gives an
            // empty string.
            if (OS.Version.Major == 4)
            {
                if (osv.wProductType == VER_NT_WORKSTATION)
                    return " Workstation";
                else if (osv.wProductType == VER_NT_SERVER)
                    return " Server";
                else
                    return "";
            }
            else if (OS.Version.Major == 5)
            {
                // Version 5 checks only workstations; other product types fall through to the
                // empty string at the end.
                if (osv.wProductType == VER_NT_WORKSTATION)
                {
                    // The personal suite bit separates the Home label from the Professional label.
                    if ((osv.wSuiteMask & VER_SUITE_PERSONAL) ==
                        VER_SUITE_PERSONAL)
                        return " Home Edition";
                    else
                        return " Professional";
                }
            }
            else if (OS.Version.Major == 6)
            {
                return VistaVersion.GetProductType();
            }
            return "";
        }
    }
}
