using System;
using System.Data;

namespace MiraTro.Components.Database.Procedures
{
	/// <summary>
	/// Restores a user's tax schedule list for a country. It clears the user's deletion records,
	/// then runs each selected schedule through the deletion check and the logical-delete call.
	/// </summary>
	class DBPSP_InitializeUserTaxCategories:IStoredProcedureReplacementNonQuery
	{
		public int Execute(ParameterCollection parameters)
		{
			Guid?                 USERID   =DatabaseCalls.GetParameterValue<Guid?>                 (parameters[Param.UserId]);
			int?					COUNTRY  =DatabaseCalls.GetParameterValue<int?>					 (parameters[Param.Country]);

			return Execute(USERID,COUNTRY);
		}
		/// <summary>
		/// A null USERID is passed unchanged to every query and call. The result counts only the
		/// rows removed in step 0, not the schedules restored later.
		/// </summary>
		public int Execute(Guid? USERID, int? COUNTRY)
		{
			int iResult=0;	// result value
			IDataReader oDataReader;

			object oFetchedValue;
			int? bIsDeleteAllowed;

			#region	Initialize User Tax Category
			
			// 0. Clear the CUSTOM list of deleted tax categories.
			iResult+= DatabaseCalls.ExecuteNonQuery(
				"DELETE FROM LookupTableDeletedUserAccessLink WHERE LookupTableId = 35 AND UserId = @UserId",
				Parameter.New(Param.UserId, USERID));


			// 1. Include (undelete) system taxtypes from the SYSTEM taxtype list to the given user
			// 1.1 Find the list of SYSTEM taxtypes.
			oDataReader = DatabaseCalls.ExecuteReader(
				"SELECT TaxScheduleId FROM TaxScheduleLookup_SYSTEM "+
				"WHERE TaxScheduleId IN (-2368, -2369, -2370, -2373, -2374, -2376, -2379, -2380, -2386, -2387)", null);
			try{
				while(oDataReader.Read())
				{
					oFetchedValue = oDataReader.GetValue(0);
					// 1.2 Check have we deleted the taxtype before for the given user ... if so then to keep it simple UN-DELETE
					bIsDeleteAllowed = 0;
					// bIsDeleteAllowed is reset to 0 before each call because it is a ref value.
					// Without the reset, the result for one schedule could carry over to the next.
					new DBPSP_ListItemDeletionAllowedCheck().Execute(USERID, (int)LookupTable.TaxSchedule, (int?)oFetchedValue, ref bIsDeleteAllowed);
					if (bIsDeleteAllowed==0)
					{
						// deleted before? undelete to save much coding
						new DBPSP_LogicalDeleteLookupTableValue().Execute((byte)LookupTable.TaxSchedule, (int?)oFetchedValue, USERID);
					}
				}
			}finally{if(oDataReader!=null){oDataReader.Dispose();oDataReader = null;}}


			// 2. Hiding the list of taxschedules that SHOULD NOT BE used
			//    depending on the country
			if (COUNTRY == (int)Country.USA)
			{
				// The USA set contains TaxFormId 15. The default set below does not, and Slovenia
				// takes the range 1 to 14.
				oDataReader = DatabaseCalls.ExecuteReader(
					"SELECT TaxScheduleId FROM TaxScheduleInfo "+
					"WHERE TaxFormId IN (8, 9, 11, 13, 14, 15)", null);
			}
			else if (COUNTRY == (int)Country.Slovenia)
			{
				oDataReader = DatabaseCalls.ExecuteReader(
					"SELECT TaxScheduleId FROM TaxScheduleInfo "+
					"WHERE TaxFormId > 0 AND TaxFormId < 15", null);
			}
			else
			{
				// Any country other than the USA or Slovenia, including a null one, uses this set.
				oDataReader = DatabaseCalls.ExecuteReader(
					"SELECT TaxScheduleId FROM TaxScheduleInfo "+
					"WHERE TaxFormId IN (8, 9, 11, 13, 14)", null);
			}

			// This loop uses the same check-then-call steps as step 1, applied to the schedules
			// chosen by country.
			try{
				while(oDataReader.Read())
				{
					oFetchedValue = oDataReader.GetValue(0);
					bIsDeleteAllowed = 0;
					new DBPSP_ListItemDeletionAllowedCheck().Execute(USERID, (int)LookupTable.TaxSchedule, (int?)oFetchedValue, ref bIsDeleteAllowed);
					if (bIsDeleteAllowed==0)
					{
						// deleted before? undelete to save much coding
						new DBPSP_LogicalDeleteLookupTableValue().Execute((byte)LookupTable.TaxSchedule, (int?)oFetchedValue, USERID);
					}
				}
			}finally{if(oDataReader!=null){oDataReader.Dispose();oDataReader = null;}}

			// 3.1 Undelete taxtype -2375 for the given user
			if (COUNTRY == (int)Country.Slovenia)
			{
				// Schedule -2375 is handled only for Slovenia, after the country list, and with
				// the same check-then-call steps.
				bIsDeleteAllowed = 0;
				new DBPSP_ListItemDeletionAllowedCheck().Execute(USERID, (int)LookupTable.TaxSchedule, -2375, ref bIsDeleteAllowed);
				if (bIsDeleteAllowed==0)
				{
					// deleted before? undelete to save much coding
					new DBPSP_LogicalDeleteLookupTableValue().Execute((byte)LookupTable.TaxSchedule,-2375, USERID);
				}
			}

			#endregion
			return iResult;
		}

	}
}
