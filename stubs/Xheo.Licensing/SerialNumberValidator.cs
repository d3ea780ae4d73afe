// Stand-in for the Xheo licensing library's serial number check. The real library verifies a
// serial against the product's licence; this stand-in has no licence for any product, so it
// accepts no serial number.

namespace Xheo.Licensing
{
    public static class SerialNumberValidator
    {
        /// <summary>
        /// Whether the serial number unlocks the named product: never, here.
        /// </summary>
        public static bool IsValid(string productName, string serialNumber)
        {
            return false;
        }
    }
}
