/*
 * Maps a FolderInfo to a value typed as object, so typed use needs a cast.
 */
namespace com.elmeren.containers
{
    internal delegate object GetValueDelegate(FolderInfo info);
}
