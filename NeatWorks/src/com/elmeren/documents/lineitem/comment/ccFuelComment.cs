/*
 * Holds a fuel mileage comment: a rate per mile, a total mileage, other charges and a free-text
 * note, under the fixed descriptor iDESCRIPTOR_ID. The public constructors set the descriptor and,
 * when bLoadIfNull is true, the default rate from the user rules, but they load nothing
 * themselves. load fills the values from the comment data store by line item ID, and save writes
 * them back as one row only when the dirty bit is set. Each setter sends a dirty event only when
 * its value changes. The values also travel through binary serialization and XML, and emptiness is
 * judged against the current default rate.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using com.elmeren.database.utilities;
using com.elmeren.io.datasource.comments;
using com.elmeren.gui.controls.supplimental;
using com.elmeren.utilities;
using com.elmeren.state;
using com.elmeren.gui.events;
using System.Data;

namespace com.elmeren.documents.lineitem.comment
{
    [Serializable]
    internal class ccFuelComment : acComment
    {
        /// <summary>
        /// Every fuel comment built through the public constructors gets this descriptor ID.
        /// </summary>
        [NonSerialized] public const int iDESCRIPTOR_ID = 33;
        private decimal _dOtherCharges;
        private decimal _dRatePerMile;
        private decimal _dTotalMiles;
        /// <summary>
        /// Null after the public constructors until load, clear or the Other setter assigns it.
        /// </summary>
        private String _sOther;
        /// <summary>
        /// Decides whether load fills in defaults when the store returns nothing. It is readonly
        /// with a default of true, and the deserialization constructor does not restore it, so a
        /// deserialized comment always uses true.
        /// </summary>
        private readonly bool _bLoadIfNull = true;

        /// <summary>
        /// Restores the four values from the keys GetObjectData writes, so the key names on both
        /// sides must match.
        /// </summary>
        protected ccFuelComment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _dRatePerMile = info.GetDecimal("dRatePerMile");
            _dTotalMiles = info.GetDecimal("dTotalMiles");
            _sOther = info.GetString("sOther");
            _dOtherCharges = info.GetDecimal("dOtherCharges");
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oLineItemID"></param>
        public ccFuelComment(ccID oLineItemID)
            : this(oLineItemID, true)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oLineItemID"></param>
        public ccFuelComment(ccID oLineItemID, bool bLoadIfNull)
            : base(oLineItemID, enumObjectTypes.FuelComment)
        {
            _bLoadIfNull = bLoadIfNull;
            // Set before anything else so that every instance carries the fuel descriptor.
            DescriptorID = iDESCRIPTOR_ID;
            if (bLoadIfNull)
            {
                // Goes through the property, so a dirty event is sent when the default rate
                // differs from 0. With bLoadIfNull false the rate stays 0.
                RatePerMile = DefaultRatePerMile;
            }
        }

        /// <summary>
        /// Attributes
        /// </summary>
        /// 
        public decimal RatePerMile
        {
            get { return _dRatePerMile; }
            set
            {
                // decimal.Equals compares value, not scale, so changing 0.5 to 0.50 is not a
                // change and sends no event.
                if (!_dRatePerMile.Equals(value))
                {
                    _dRatePerMile = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public decimal TotalMiles
        {
            get { return _dTotalMiles; }
            set
            {
                if (!_dTotalMiles.Equals(value))
                {
                    _dTotalMiles = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public String Other
        {
            get { return _sOther; }
            set
            {
                // A null note always counts as a change. Otherwise ordinal String.Equals decides.
                if ((_sOther == null) || !_sOther.Equals(value))
                {
                    _sOther = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        public decimal OtherCharges
        {
            get { return _dOtherCharges; }
            set
            {
                if (!_dOtherCharges.Equals(value))
                {
                    _dOtherCharges = value;
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }

        /// <summary>
        /// Interface:  IComment & ICloneable
        /// </summary>
        public override Object Clone()
        {
            // ccID.Empty replaces a null line item ID. This single-argument constructor applies
            // the default rate before the copied values overwrite it.
            var toReturn = new ccFuelComment(LineItemID != null ? new ccID(LineItemID.ToString()) : ccID.Empty);
            // The clone gets a comment ID newly built from the object type.
            toReturn.CommentID = new ccID(enumObjectTypes.FuelComment);
            // Each copy goes through a setter, so the clone sends a dirty event for every value
            // that differs from its starting state.
            toReturn.RatePerMile = _dRatePerMile;
            toReturn.TotalMiles = _dTotalMiles;
            if (_sOther != null)
            {
                toReturn.Other = (String)_sOther.Clone();
            }
            toReturn.OtherCharges = _dOtherCharges;

            // With MakeDirtyWhenCloned set, a dirty event is sent on the clone whether or not any
            // value changed.
            if (MakeDirtyWhenCloned)
            {
                toReturn.DirtyEvents.SendDirtyEventIfClean(this);
            }

            return toReturn;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first, and the keys must match the deserialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("dRatePerMile", _dRatePerMile);
            info.AddValue("dTotalMiles", _dTotalMiles);
            info.AddValue("sOther", _sOther);
            info.AddValue("dOtherCharges", _dOtherCharges);
        }

        public override void WriteCommentDataToXml(MiraTro.Components.IO.CustomXmlWriter writer)
        {
            // Decimals are written with ToString and read back with decimal.Parse, both under the
            // current culture, so the numbers round-trip only under cultures with the same
            // separators. For example, 0.55 written as "0,55" reads back as 55 under a culture
            // whose decimal separator is a period.
            writer.WriteElement(enumFuelComment_TableColumns.RatePerMile.ToString(), RatePerMile.ToString());
            writer.WriteElement(enumFuelComment_TableColumns.TotalMiles.ToString(), TotalMiles.ToString());
            writer.WriteElement(enumFuelComment_TableColumns.Other.ToString(), Other);
            writer.WriteElement(enumFuelComment_TableColumns.OtherCharges.ToString(), OtherCharges.ToString());
        }

        public override void ReadCommentDataFromXml(MiraTro.Components.IO.CustomXmlReader<ccCommentFactory.CommentDataEntry> reader)
        {
            // Each handler parses the text and assigns through the property, so values read from
            // XML mark the comment dirty when they differ. Text that decimal.Parse cannot read
            // throws FormatException.
            reader.SetupRead<string>(enumFuelComment_TableColumns.RatePerMile.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, Object v) { RatePerMile = decimal.Parse(v.ToString()); });
            reader.SetupRead<string>(enumFuelComment_TableColumns.TotalMiles.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, Object v) { TotalMiles = decimal.Parse(v.ToString()); });
            reader.SetupRead<string>(enumFuelComment_TableColumns.Other.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, Object v) { Other = (string)v; });
            reader.SetupRead<string>(enumFuelComment_TableColumns.OtherCharges.ToString(), delegate(ref ccCommentFactory.CommentDataEntry p, Object v) { OtherCharges = decimal.Parse(v.ToString()); });
        }

        public override String getWhoIAm()
        {
            return lookupCommentName(ObjectType);
        }

        protected override void load()
        {
            var oWhereCriteria = _commentDataStore.GetBlankDataArray();
            // Slot 1 of the blank row carries the line item ID as the only lookup criterion, and
            // only the first returned row is used.
            oWhereCriteria[1] = _oLineItemID;
            var oResults = _commentDataStore.Get(oWhereCriteria);
            if (oResults != null)
            {
                var oResultSet = oResults[0] as Object[];
                if (oResultSet != null)
                {
                    // Records the row width in _iColumnCount. Each column goes through ccSanitize
                    // before it is stored, and the fields are set directly without dirty events.
                    _iColumnCount = oResultSet.Length;

                    CommentID = new ccID(oResultSet[(int)enumFuelComment_TableColumns.CommentID].ToString());
                    LineItemID = new ccID(oResultSet[(int)enumFuelComment_TableColumns.LineItemID].ToString());
                    _dRatePerMile = ccSanitize.getDecimal(oResultSet[(int)enumFuelComment_TableColumns.RatePerMile]);
                    _dTotalMiles = ccSanitize.getDecimal(oResultSet[(int)enumFuelComment_TableColumns.TotalMiles]);
                    _sOther = ccSanitize.getString(oResultSet[(int)enumFuelComment_TableColumns.Other]);
                    _dOtherCharges = ccSanitize.getDecimal(oResultSet[(int)enumFuelComment_TableColumns.OtherCharges]);
                }
            }
            else if (_bLoadIfNull)
            {
                // Reached only when the store returns no result and _bLoadIfNull is true; with it
                // false the current values are kept. The rate comes from the same user rules as
                // DefaultRatePerMile.
                CommentID = new ccID(enumObjectTypes.FuelComment);
                _dRatePerMile = ccObjectManager.getUserRules().RatePerMile;
                _dTotalMiles = 0;
                _sOther = "";
                _dOtherCharges = 0;
            }
        }

        public override void save()
        {
            // Writes only when dirty, taking all four values straight from the fields.
            if (DirtyEvents.getDirtyBitStatus())
            {
                var records = _commentDataStore.GetBlankDataArray();
                records[(int)enumFuelComment_TableColumns.CommentID] = CommentID;
                records[(int)enumFuelComment_TableColumns.LineItemID] = LineItemID;
                records[(int)enumFuelComment_TableColumns.RatePerMile] = _dRatePerMile;
                records[(int)enumFuelComment_TableColumns.TotalMiles] = _dTotalMiles;
                records[(int)enumFuelComment_TableColumns.Other] = _sOther;
                records[(int)enumFuelComment_TableColumns.OtherCharges] = _dOtherCharges;

                _commentDataStore.Save(records);
            }
        }

        public override void clear()
        {
            // Resets the rate to 0 rather than to DefaultRatePerMile, so isEmpty after clear is
            // true only when the default rate is itself 0. One dirty event follows.
            _dRatePerMile = 0;
            _dTotalMiles = 0;
            _sOther = "";
            _dOtherCharges = 0;
            DirtyEvents.SendDirtyEventIfClean(this);
        }

        public override bool isEmpty()
        {
            // A comment counts as empty when it still holds the current default rate and nothing
            // else. With a default of 0.55, rate 0.55, 0 miles, 0 charges and note "  " give true,
            // while rate 0.60 gives false. The default is reread from the user rules on each call.
            if ((_dRatePerMile == DefaultRatePerMile)
                && (_dTotalMiles == 0)
                && (_dOtherCharges == 0)
                && (_sOther.Trim().Length == 0))
            {
                return true;
            }
            return false;
        }

        public override bool Equals(acComment oComment)
        {
            if (oComment is ccFuelComment)
            {
                var oEntity = (ccFuelComment)oComment;
                // Needs the same concrete type and equal base data. Decimals compare by value,
                // ignoring scale, and the note compares ordinally.
                if (base.Equals(oComment) &&
                    _dRatePerMile.Equals(oEntity.RatePerMile) &&
                    _dTotalMiles.Equals(oEntity.TotalMiles) &&
                    _dOtherCharges.Equals(oEntity.OtherCharges) &&
                    _sOther.Equals(oEntity.Other))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Interface Removable
        /// </summary>
        /// <param name="bHardDelete"></param>
        /// <returns></returns>
        public override Object delete(bool bHardDelete)
        {
            var oWhereCriteria = _commentDataStore.GetBlankDataArray();
            // Slot 0 carries the comment ID as the delete criterion, and the comment itself is
            // returned.
            oWhereCriteria[0] = CommentID;
            _commentDataStore.Delete(oWhereCriteria, bHardDelete);

            return this;
        }

        public override void ResetMyControl()
        {
            // An existing ccFuelMileage control in the shared panel's first slot is reused rather
            // than replaced.
            if (IsCurrentCommentPanelHarboringSimilarControlAsMe())
            {
                MyControl = _oCurrentCommentPanel.Controls[0] as ccFuelMileage;
            }
            else
            {
                MyControl = new ccFuelMileage();
            }
        }

        private static bool IsCurrentCommentPanelHarboringSimilarControlAsMe()
        {
            // Controls[0] is read only after the panel is known to exist and to hold at least one
            // control.
            return (_oCurrentCommentPanel != null &&
                    _oCurrentCommentPanel.Controls.Count > 0 &&
                    _oCurrentCommentPanel.Controls[0] as ccFuelMileage != null);
        }

        public override string ToString()
        {
            // Puts the note on its own line when it is non-empty, then always adds the three
            // figures. Rate 0.55, 120 miles and charges 3 under US English give "Rate Per
            // Mile:\t$0.55\nTotal Miles:\t120\nOther Charges:\t$3.00". The rate keeps its own
            // scale after a literal dollar sign, while the charges use the culture's currency
            // format.
            String sFuelComment = "";
            if (Other.Length > 0) sFuelComment += Other + "\n";
            sFuelComment += "Rate Per Mile:\t$" + _dRatePerMile;
            sFuelComment += "\nTotal Miles:\t" + _dTotalMiles;
            sFuelComment += "\nOther Charges:\t" + _dOtherCharges.ToString("c");
            return sFuelComment;
        }

        public override string SearchIndex
        {
            // Only the note is searchable; the figures are left out.
            get { return Other; }
        }

        public static decimal DefaultRatePerMile
        {
            // Read from the user rules on every access and never cached here.
            get { return ccObjectManager.getUserRules().RatePerMile; }
        }
    }
}
