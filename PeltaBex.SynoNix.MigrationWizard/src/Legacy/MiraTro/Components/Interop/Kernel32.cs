/*
 * Declares P/Invoke signatures for GetSystemInfo and GetSystemDefaultLangID in kernel32, plus the
 * enum and struct shapes that GetSystemInfo fills. A caller passes a SYSTEM_INFO by ref, and the
 * runtime copies the native structure into it field by field in declaration order. The field order
 * and sizes here must therefore match the native layout in the comment block below.
 */
using System.Runtime.InteropServices;

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Interop
{
    public class Kernel32
    {
        //https://msdn.microsoft.com/en-us/library/windows/desktop/ms724958(v=vs.85).aspx
        [DllImport("Kernel32.dll", EntryPoint = "GetSystemInfo")]
        public static extern void GetSystemInfo(ref SYSTEM_INFO systemInfo);

        //https://msdn.microsoft.com/en-us/library/windows/desktop/dd318123(v=vs.85).aspx
        [DllImport("Kernel32.dll", EntryPoint = "GetSystemDefaultLangID")]
        public static extern int GetSystemDefaultLangID();

        /// <summary>
        /// Backed by ushort so the field takes the same 2 bytes as the native WORD. Values without
        /// a name here still arrive as plain numbers.
        /// </summary>
        public enum ProcessorArchitectureEnum : ushort
        {
            //https://msdn.microsoft.com/en-us/library/windows/desktop/ms724958(v=vs.85).aspx
            //https://msdn.microsoft.com/en-us/library/windows/desktop/ms649854(v=vs.85).aspx
            PROCESSOR_ARCHITECTURE_INTEL = 0,
            PROCESSOR_ARCHITECTURE_MIPS = 1,
            PROCESSOR_ARCHITECTURE_ALPHA = 2,
            PROCESSOR_ARCHITECTURE_PPC = 3,
            PROCESSOR_ARCHITECTURE_SHX = 4,
            PROCESSOR_ARCHITECTURE_ARM = 5,
            PROCESSOR_ARCHITECTURE_IA64 = 6,
            PROCESSOR_ARCHITECTURE_ALPHA64 = 7,
            PROCESSOR_ARCHITECTURE_MSIL = 8,
            PROCESSOR_ARCHITECTURE_AMD64 = 9,
            PROCESSOR_ARCHITECTURE_IA32_ON_WIN64 = 10,
            /// <summary>
            /// 65535 is 0xFFFF, the largest ushort.
            /// </summary>
            PROCESSOR_ARCHITECTURE_UNKNOWN = 65535,
        }

        /*
        typedef struct _SYSTEM_INFO {
          union {
            DWORD  dwOemId;
            struct {
              WORD wProcessorArchitecture;
              WORD wReserved;
            };
          };
          DWORD dwPageSize;
          LPVOID lpMinimumApplicationAddress;
          LPVOID lpMaximumApplicationAddress;
          DWORD_PTR dwActiveProcessorMask;
          DWORD dwNumberOfProcessors;
          DWORD dwProcessorType;
          DWORD dwAllocationGranularity;
          WORD wProcessorLevel;
          WORD wProcessorRevision;
        } SYSTEM_INFO, *LPSYSTEM_INFO;
        */

        public enum ProcessTypeEnum : uint
        {
            //https://msdn.microsoft.com/en-us/library/windows/desktop/ms724878(v=vs.85).aspx
            PROCESSOR_INTEL_386 = 386,
            PROCESSOR_INTEL_486 = 486,
            PROCESSOR_INTEL_PENTIUM = 586,
            PROCESSOR_INTEL_IA64 = 2200,
            /// <summary>
            /// Backed by uint to match the 4-byte native DWORD.
            /// </summary>
            PROCESSOR_AMD_X8664 = 8664,
        }

        /// <summary>
        /// With these field sizes, every field already sits on its natural alignment, so Pack = 1
        /// still matches the native layout. That gives 48 bytes in a 64-bit process, with
        /// pointer-sized fields at offsets 8, 16 and 24, and 36 bytes in a 32-bit process.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SYSTEM_INFO
        {
            //https://msdn.microsoft.com/en-us/library/windows/desktop/ms724958(v=vs.85).aspx
            public ProcessorArchitectureEnum wProcessorArchitecture;
            /// <summary>
            /// Together with wProcessorArchitecture, this fills the 4 bytes of the native union
            /// holding dwOemId.
            /// </summary>
            public ushort wReserved;
            public uint dwPageSize;
            public System.IntPtr lpMinimumApplicationAddress;
            public System.IntPtr lpMaximumApplicationAddress;
            /// <summary>
            /// Kept as a private UIntPtr so its marshalled size follows the process bitness.
            /// Properties are not marshalled, so only this field takes space in the struct.
            /// </summary>
            private System.UIntPtr activeProcessorMask;
            /// <summary>
            /// The getter keeps only the low 32 bits, so a mask of 0x100000001 reads as 1. The
            /// setter stores the value zero-extended.
            /// </summary>
            public uint dwActiveProcessorMask { get { return (uint)activeProcessorMask.ToUInt64(); } set { activeProcessorMask = new System.UIntPtr(value); } }
            public uint dwNumberOfProcessors;
            public ProcessTypeEnum dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort wProcessorLevel;
            public ushort wProcessorRevision;
        } //SYSTEM_INFO; 
    }
}
