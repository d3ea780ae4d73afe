// Stand-in for the native Neat.Receipt.C.dll: its special-receipt handler recognises no receipt,
// so the engine keeps what its own parsers found.
using System;
using PriteNia.Common;
using Neat.Engines.Common;

namespace Neat.Receipt.C
{
    public class ReceiptExports : NeatExports
    {
        public static NeatInteropWrapper.NeatInteropError ncCreateSpecialReceiptHandler(out IntPtr handler)
        {
            handler = NewHandle();
            return NeatInteropWrapper.NeatInteropError.None;
        }

        public static void ncDisposeSpecialReceiptHandler(IntPtr handler)
        {
        }

        public static NeatInteropWrapper.NeatInteropError ncHandleSpecialReceipt(IntPtr handler, byte[] inImg, int inImgLen, out IntPtr outImg, out int outImgLen, out bool bSuccess)
        {
            outImg = IntPtr.Zero;
            outImgLen = 0;
            bSuccess = false;
            return NeatInteropWrapper.NeatInteropError.None;
        }
    }
}
