/*
 * Comment stores that each keep one kind of comment in its own table. ccTableCommentDataStore does
 * all the work from six constructor arguments: the table name, a comma-separated column list, one
 * kind letter per column, the save parameter names, the key slot and the descriptor slot. Each
 * subclass only fills these in. The SELECT and the save and delete procedure names are built from
 * the table name. Get filters on the key, and on the descriptor when one is given, then converts
 * each value by its kind letter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace com.elmeren.io.datasource.comments
{
    /// <summary>
    /// A comment kept in its own table, one row per comment. The slots of the parameter array
    /// are the table's columns in the order the comment reads and writes them; Get finds the
    /// rows by the key slot (the line item, folder or contact; for the comments kept per column
    /// also the descriptor slot), Save writes every slot, Delete removes the row by the ID in
    /// slot 0 (comments have no soft delete).
    /// </summary>
    internal abstract class ccTableCommentDataStore : ccBaseCommentDataStore
    {
        private readonly string _sTable;
        private readonly string[] _asColumns;
        private readonly string _sKinds;
        private readonly string[] _asSaveNames;
        private readonly int _iKeySlot;
        /// <summary>
        /// -1 means the comment has no descriptor column, and Get filters on the key alone.
        /// </summary>
        private readonly int _iDescriptorSlot;

        /// <param name="sKinds">one letter per column for the type the comment reads: g ID, s text,
        /// d date, m decimal, b byte, h short, i int</param>
        protected ccTableCommentDataStore(string sTable, string sColumns, string sKinds, string sSaveNames, int iKeySlot, int iDescriptorSlot)
        {
            _sTable = sTable;
            // Split on commas without trimming, so the lists must have no spaces; the column count
            // becomes the slot count given to the base.
            _asColumns = sColumns.Split(',');
            _sKinds = sKinds;
            _asSaveNames = sSaveNames.Split(',');
            _iKeySlot = iKeySlot;
            _iDescriptorSlot = iDescriptorSlot;
            // For the table AirComment this yields SELECT ... FROM AirComment,
            // DBPSP_SaveAirComment and DBPSP_PhysicalDeleteAirComment.
            SetBaseInformation("SELECT " + sColumns + " FROM " + sTable, "DBPSP_Save" + sTable, "DBPSP_PhysicalDelete" + sTable, _asColumns.Length);
        }

        /// <summary>
        /// The rows of the key, or null when there are none.
        /// </summary>
        public override ArrayList Get(object[] oParamData)
        {
            StringBuilder sbSql = new StringBuilder(_sGetProcInfo);
            List<object> oArguments = new List<object>();
            // The key column is taken from the column list by slot: for the air comment, slot 1
            // gives WHERE LINEITEMID = @KEY. The arguments list alternates parameter name and
            // value.
            sbSql.Append(" WHERE ").Append(_asColumns[_iKeySlot]).Append(" = @KEY");
            oArguments.Add("@KEY");
            oArguments.Add(oParamData[_iKeySlot]);
            // The descriptor filter is added only when the store has a descriptor slot and the
            // caller set it; with it null, every comment of the key is returned. The value is cast
            // to Int16, matching the h kind of the descriptor columns.
            if (_iDescriptorSlot >= 0 && oParamData[_iDescriptorSlot] != null)
            {
                sbSql.Append(" AND ").Append(_asColumns[_iDescriptorSlot]).Append(" = @DESCRIPTOR");
                oArguments.Add("@DESCRIPTOR");
                oArguments.Add(Convert.ToInt16(oParamData[_iDescriptorSlot]));
            }

            List<object[]> oRows = acCoreDynamicDataStore.ReadRows(sbSql.ToString(), oArguments.ToArray());
            // No rows give null rather than an empty list, so callers test for null.
            if (oRows.Count == 0)
                return null;
            ArrayList alRows = new ArrayList();
            foreach (object[] aoRow in oRows)
            {
                // Values are converted in place, stopping at whichever is shorter, the row or the
                // kind string; columns beyond the kind string keep the type they were read with.
                for (int i = 0; i < aoRow.Length && i < _sKinds.Length; i++)
                    aoRow[i] = Typed(aoRow[i], _sKinds[i]);
                alRows.Add(aoRow);
            }
            return alRows;
        }

        public override void Save(object[] oParamData)
        {
            acCoreDynamicDataStore.SaveRow(_sSaveProcInfo, _asSaveNames, oParamData);
        }

        public override void Delete(object[] oParamData, bool bHardDelete)
        {
            // The row is found by slot 0 alone, paired with the first save name, e.g.
            // @AirCommentId for the air comment.
            acCoreDynamicDataStore.Execute(_sDeleteProcInfo, _asSaveNames[0], oParamData[0]);
        }

        private static object Typed(object oValue, char cKind)
        {
            // Null and DBNull both come back as DBNull.Value, so a missing value is never
            // converted.
            if (oValue == null || oValue == DBNull.Value)
                return DBNull.Value;
            switch (cKind)
            {
                // g and s both yield strings, and a letter outside the list returns the value
                // unchanged. The Convert calls throw on values out of range: a value of 300 under
                // b raises OverflowException.
                case 'g': return oValue.ToString();
                case 's': return Convert.ToString(oValue);
                case 'd': return Convert.ToDateTime(oValue);
                case 'm': return Convert.ToDecimal(oValue);
                case 'b': return Convert.ToByte(oValue);
                case 'h': return Convert.ToInt16(oValue);
                case 'i': return Convert.ToInt32(oValue);
                default: return oValue;
            }
        }
    }

    /// <summary>
    /// Slots: AIRCOMMENTID and LINEITEMID as IDs, the two cities and OTHER as text, the two dates
    /// as dates; rows are found by LINEITEMID with no descriptor.
    /// </summary>
    internal class ccAirCommentDataStore : ccTableCommentDataStore
    {
        public ccAirCommentDataStore()
            : base("AirComment", "AIRCOMMENTID,LINEITEMID,DEPARTURECITY,DEPARTUREDATE,ARRIVALCITY,ARRIVALDATE,OTHER", "ggsdsds",
                   "@AirCommentId,@LineItemId,@DepartureCity,@DepartureDate,@ArrivalCity,@ArrivalDate,@Other", 1, -1) { }
    }

    internal class ccCarRentalCommentDataStore : ccTableCommentDataStore
    {
        public ccCarRentalCommentDataStore()
            : base("CarRentalComment", "CARRENTALCOMMENTID,LINEITEMID,RETURNDATE,PICKUPDATE,RATEPERDAY,OTHER,OTHERCHARGES", "ggddmsm",
                   "@CarRentalCommentId,@LineItemId,@ReturnDate,@PickUpDate,@RatePerDay,@Other,@OtherCharges", 1, -1) { }
    }

    /// <summary>
    /// Rows are found by CONTACTID and, when given, by DESCRIPTORID in slot 2, read as a short.
    /// </summary>
    internal class ccContactCommentDataStore : ccTableCommentDataStore
    {
        public ccContactCommentDataStore()
            : base("ContactComment", "CONTACTCOMMENTID,CONTACTID,DESCRIPTORID,OTHER", "gghs",
                   "@ContactCommentID,@ContactID,@DescriptorId,@Other", 1, 2) { }
    }

    internal class ccDigitalDocCommentDataStore : ccTableCommentDataStore
    {
        public ccDigitalDocCommentDataStore()
            : base("DigitalDocComment", "DIGITALDOCCOMMENTID,DIGITALDOCID,NOTES,ADDRESS,ATTENDEES", "ggsss",
                   "@DigitalDocCommentId,@DigitalDocId,@Notes,@Address,@Attendees", 1, -1) { }
    }

    internal class ccDigitalDocContainerCommentDataStore : ccTableCommentDataStore
    {
        public ccDigitalDocContainerCommentDataStore()
            : base("DigitalDocContainerComment", "DIGITALDOCCONTAINERCOMMENTID,DIGITALDOCCONTAINERID,DIGITALDOCCONTAINERCOMMENT", "ggs",
                   "@DigitalDocContainerCommentID,@DigitalDocContainerID,@DigitalDocContainerComment", 1, -1) { }
    }

    /// <summary>
    /// The descriptor is the last column here, slot 3, so Get can filter on FINANCIALCONTAINERID
    /// and DESCRIPTORID.
    /// </summary>
    internal class ccExpenseReportCommentDataStore : ccTableCommentDataStore
    {
        public ccExpenseReportCommentDataStore()
            : base("ExpenseReportComment", "EXPENSEREPORTCOMMENTID,FINANCIALCONTAINERID,EXPENSEREPORTCOMMENT,DESCRIPTORID", "ggsh",
                   "@ExpenseReportCommentId,@FinancialContainerId,@ExpenseReportComment,@DescriptorId", 1, 3) { }
    }

    internal class ccFuelCommentDataStore : ccTableCommentDataStore
    {
        public ccFuelCommentDataStore()
            : base("FuelComment", "FUELCOMMENTID,LINEITEMID,RATEPERMILE,TOTALMILES,OTHER,OTHERCHARGES", "ggmmsm",
                   "@FuelCommentId,@LineItemId,@RatePerMile,@TotalMiles,@Other,@OtherCharges", 1, -1) { }
    }

    /// <summary>
    /// Like the expense report comment, keyed by LINEITEMID with DESCRIPTORID in slot 3.
    /// </summary>
    internal class ccGeneralCommentDataStore : ccTableCommentDataStore
    {
        public ccGeneralCommentDataStore()
            : base("GeneralComment", "GENERALCOMMENTID,LINEITEMID,OTHER,DESCRIPTORID", "ggsh",
                   "@GeneralCommentId,@LineItemId,@Other,@DescriptorId", 1, 3) { }
    }

    /// <summary>
    /// NUMBERNIGHTS is read as a byte, so it holds 0 to 255; the rate and the other charges are
    /// decimals.
    /// </summary>
    internal class ccLodgingCommentDataStore : ccTableCommentDataStore
    {
        public ccLodgingCommentDataStore()
            : base("LodgingComment", "LODGINGCOMMENTID,LINEITEMID,NIGHTLYRATE,NUMBERNIGHTS,OTHER,OTHERCHARGES", "ggmbsm",
                   "@LodgingCommentId,@LineItemId,@NightlyRate,@NumberNights,@Other,@OtherCharges", 1, -1) { }
    }

    internal class ccMealsCommentDataStore : ccTableCommentDataStore
    {
        public ccMealsCommentDataStore()
            : base("MealsComment", "MEALSCOMMENTID,LINEITEMID,MEALTYPE,PARTIES,OTHER", "ggbss",
                   "@MealsCommentId,@LineItemId,@MealType,@Parties,@Other", 1, -1) { }
    }

    internal class ccPhoneCommentDataStore : ccTableCommentDataStore
    {
        public ccPhoneCommentDataStore()
            : base("PhoneComment", "PHONECOMMENTID,LINEITEMID,STARTDATE,ENDDATE,OTHER", "ggdds",
                   "@PhoneCommentId,@LineItemId,@StartDate,@EndDate,@Other", 1, -1) { }
    }

    /// <summary>
    /// Split comments are kept under the ID of the line item they describe.
    /// </summary>
    internal class ccSplitCommentDataStore : ccTableCommentDataStore
    {
        /// <summary>
        /// Key slot 0 makes SPLITID both the lookup key and the row ID that Delete uses.
        /// </summary>
        public ccSplitCommentDataStore()
            : base("SplitComment", "SPLITID,ORIGINALAMOUNT,DATEOFSPLIT,NUMBEROFSPLITS,OTHER", "gmdbs",
                   "@SplitId,@OriginalAmount,@DateOfSplit,@NumberOfSplits,@Other", 0, -1) { }
    }

    internal class ccTaxiCommentDataStore : ccTableCommentDataStore
    {
        public ccTaxiCommentDataStore()
            : base("TaxiComment", "TAXICOMMENTID,LINEITEMID,FROMLOCATION,TOLOCATION,OTHER", "ggsss",
                   "@TaxiCommentId,@LineItemId,@FromLocation,@ToLocation,@Other", 1, -1) { }
    }

    internal class ccTaxPrepChildCareCommentDataStore : ccTableCommentDataStore
    {
        public ccTaxPrepChildCareCommentDataStore()
            : base("TaxPrepChildCareComment", "TAXPREPCHILDCARECOMMENTID,LINEITEMID,CAREPROVIDERID,OTHERCOMMENT", "ggss",
                   "@TaxPrepChildCareCommentID,@LineItemID,@CareProviderId,@OtherComment", 1, -1) { }
    }

    internal class ccTaxPrepStocksBondsSellCommentDataStore : ccTableCommentDataStore
    {
        public ccTaxPrepStocksBondsSellCommentDataStore()
            : base("TaxPrepStocksBondsSellComment", "TAXPREPSTOCKSBONDSSELLCOMMENTID,LINEITEMID,COST,OTHERCOMMENT", "ggms",
                   "@TaxPrepStocksBondsSellCommentID,@LineItemID,@Cost,@OtherComment", 1, -1) { }
    }

    /// <summary>
    /// STATEID and COUNTRYID are read as ints; every other column after the two IDs is text.
    /// </summary>
    internal class ccVendorCommentDataStore : ccTableCommentDataStore
    {
        public ccVendorCommentDataStore()
            : base("VendorComment", "VENDORCOMMENTID,LINEITEMID,POBOX,STREET,CITY,STATEID,COUNTRYID,POSTALCODE,FAXPHONE,WORKPHONE,OTHER", "ggsssiissss",
                   "@VendorCommentId,@LineItemId,@PoBox,@Street,@City,@StateId,@CountryId,@PostalCode,@FAXPhone,@WorkPhone,@Other", 1, -1) { }
    }
}
