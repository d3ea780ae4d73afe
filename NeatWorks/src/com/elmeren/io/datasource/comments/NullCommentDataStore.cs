/*
 * Comment store for object types that have no comments. Get, Save and Delete each throw
 * InvalidOperationException naming the object type, so callers must not route reads, saves or
 * deletes for such types here.
 */
using System;
using System.Collections;

using com.elmeren.utilities;


namespace com.elmeren.io.datasource.comments
{
    class NullCommentDataStore : ccBaseCommentDataStore
    {
        private readonly enumObjectTypes _objectType;

        /// <summary>
        /// Never calls SetBaseInformation, so GetBlankDataArray returns a one-slot array.
        /// </summary>
        public NullCommentDataStore(enumObjectTypes objectType)
        {
            _objectType = objectType;
        }

        public override ArrayList Get(object[] oParamData)
        {
            throw new InvalidOperationException("This type (" + _objectType + ") has no data.");
        }

        public override void Save(object[] oParamData)
        {
            throw new InvalidOperationException("This type (" + _objectType + ") has no data.");
        }

        public override void Delete(object[] oParamData, bool bHardDelete)
        {
            throw new InvalidOperationException("This type (" + _objectType + ") can not be deleted.");
        }
    }
}
