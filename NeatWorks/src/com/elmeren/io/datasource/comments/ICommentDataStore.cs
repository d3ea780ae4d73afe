/*
 * Comment storage addressed by object-array parameters; GetBlankDataArray returns such an array,
 * and Delete also takes a hard-delete flag.
 */
using System.Collections;
using com.elmeren.utilities;

namespace com.elmeren.io.datasource.comments
{
    internal interface ICommentDataStore
    {
        object[] GetBlankDataArray();
        ArrayList Get( object[] oParamData );
        void Save( object[] oParamData );
        void Delete(object[] oParamData, bool bHardDelete);
    }
}
