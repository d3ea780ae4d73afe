/*
 * Hands out the comment data store registered for an object type, and builds the registry of one
 * store per comment type on the first request. A type without a store gets a null-object store
 * instead of null. The registry is static and shared by every caller.
 */
using System.Collections.Generic;

using com.elmeren.utilities;

namespace com.elmeren.io.datasource.comments
{
	internal class ccCommentDataStoreFactory
	{
        private static readonly Dictionary<enumObjectTypes, ICommentDataStore> _dictDataStores = new Dictionary<enumObjectTypes, ICommentDataStore>();
            
		public static ICommentDataStore GetDataStore(enumObjectTypes eObjectTypes)
		{
            // The registry is filled under a lock on the dictionary and only while it is empty, so
            // concurrent first requests fill it once.
            lock (_dictDataStores) 
            {
                if (_dictDataStores.Count == 0)
                {
                    LoadDataStoreDict();
                }
            }

		    if (_dictDataStores.ContainsKey(eObjectTypes))
		    {
                return _dictDataStores[eObjectTypes];
		    }

		    // An unregistered type gets a new NullCommentDataStore, built for the requested type,
		    // on each call.
		    return new NullCommentDataStore(eObjectTypes);
		}

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each comment type may be registered only
        /// once here.
        /// </summary>
        private static void LoadDataStoreDict()
        {
            _dictDataStores.Add(enumObjectTypes.AirComment, new ccAirCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.CarRentalComment, new ccCarRentalCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.ContactComment, new ccContactCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.DigitalDocComment, new ccDigitalDocCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.DigitalDocContainerComment, new ccDigitalDocContainerCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.ExpenseReportComment, new ccExpenseReportCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.FuelComment, new ccFuelCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.GeneralComment, new ccGeneralCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.LodgingComment, new ccLodgingCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.MealsComment, new ccMealsCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.PhoneComment, new ccPhoneCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.SplitComment, new ccSplitCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.TaxiComment, new ccTaxiCommentDataStore());
            // Tax-prep general comments get their own, separate instance of the general comment
            // store class.
            _dictDataStores.Add(enumObjectTypes.TaxPrepGeneralComment, new ccGeneralCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.TaxPrepChildCareComment, new ccTaxPrepChildCareCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.TaxPrepStocksBondsSellComment, new ccTaxPrepStocksBondsSellCommentDataStore());
            _dictDataStores.Add(enumObjectTypes.VendorComment, new ccVendorCommentDataStore());
        }

	}
}
