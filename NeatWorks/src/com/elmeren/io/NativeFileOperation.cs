/*
 * Selects export or archive as the native file operation.
 */
namespace com.elmeren.io
{
    public enum NativeFileOperation
    {
        Export,
        Archive
    }
}
