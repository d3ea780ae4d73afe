/*
 * Orders scan sources by a fixed rank of their SourceType, from NeatAdf first to NeatMobileSilver
 * last, with null placed after every known type.
 */
using System;
using System.Collections.Generic;

namespace PeltaBex.SynoNix.SDK.Interop.Scanning.Devices
{
    public class ScanSourceComparer : IComparer<IScanSource>
    {
        /// <summary>
        /// Compares ranks, for example NeatMobile (3) against NeatAdf2008 (2) gives a positive
        /// result. Two nulls rank 999 each and compare equal.
        /// </summary>
        public int Compare(IScanSource x, IScanSource y)
        {
            return GetSourceTypeValue(x).CompareTo(GetSourceTypeValue(y));
        }

        private static int GetSourceTypeValue(IScanSource source)
        {
            if (source == null)
            {
                // 999 exceeds every type rank (1 to 5), so null sorts last.
                return 999;
            }

            switch (source.SourceType)
            {
                case ScannerType.NeatAdf:
                    return 1;
                    
                case ScannerType.NeatAdf2008:
                    return 2;
                    
                case ScannerType.NeatMobile:
                    return 3;
                    
                case ScannerType.NeatMobile2008:
                    return 4;
                    
                case ScannerType.NeatMobileSilver:
                    return 5;
                    
                default:
                    // Any other type throws, so sorting a collection that contains such a source
                    // fails.
                    throw new ArgumentException("Unsupported SourceType value: " + source.SourceType);
            }
        }
    }
}
