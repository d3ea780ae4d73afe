/*
 * Decides whether a lookup-list item is still referenced elsewhere, so a caller can tell whether
 * deleting it is allowed. Execute(ParameterCollection) unpacks the named parameters, passes them
 * to the typed Execute overload, and writes the result back into "@ReturnValue". The typed
 * overload picks one branch by LOOKUPTABLEID. Each branch runs COUNT queries through
 * DatabaseCalls.ExecuteScalar against the tables whose columns can hold that item id. Some queries
 * are limited to the caller's USERID; others count rows of every user except one fixed id. A
 * nonzero RETURNVALUE means a reference was found, while the int the method returns stays 0 on
 * every path that completes.
 */
using System;
using System.Data.SqlClient;

namespace MiraTro.Components.Database.Procedures {
	internal class DBPSP_ListItemDeletionAllowedCheck : IStoredProcedureReplacementNonQuery {

		#region IStoredProcedureReplacementNonQuery Members

		public int Execute(ParameterCollection parameters) {
			Nullable<System.Guid> USERID = DatabaseCalls.GetParameterValue<Nullable<System.Guid>>(parameters["@UserId"]);
			Nullable<int> LOOKUPTABLEID = DatabaseCalls.GetParameterValue<Nullable<int>>(parameters["@LookupTableId"]);
			Nullable<int> ITEMID = DatabaseCalls.GetParameterValue<Nullable<int>>(parameters["@ItemId"]);
			Nullable<int> RETURNVALUE = DatabaseCalls.GetParameterValue<Nullable<int>>(parameters["@ReturnValue"]);

			int returnValue = Execute(USERID, LOOKUPTABLEID, ITEMID, ref RETURNVALUE);
			// The ref argument only reaches the local RETURNVALUE, so this write-back is what lets
			// the caller see the result in its "@ReturnValue" parameter. Without it, the parameter
			// would keep whatever value it held before the call.
			parameters["@ReturnValue"].Value = RETURNVALUE;
			return returnValue;
		}

		#endregion

		/// <summary>
		/// Counts references to ITEMID for lookup table LOOKUPTABLEID and reports them in
		/// RETURNVALUE. In most branches the queries run in order and stop at the first positive
		/// count, so RETURNVALUE ends as 0 or 1. Branch 8 runs two independent checks that add 1
		/// and 2, so it can end anywhere from 0 to 3. A LOOKUPTABLEID that matches no branch runs
		/// no query and leaves RETURNVALUE at 0.
		/// </summary>
		public int Execute(Nullable<System.Guid> USERID, Nullable<int> LOOKUPTABLEID, Nullable<int> ITEMID, ref Nullable<int> RETURNVALUE) {
			int returnValue = 0;

			// Starts from 0 whatever the caller passed in, so the additions below build on zero
			// and "no reference found" is reported as 0.
			RETURNVALUE = 0;

			// Fixed user id used by every NOT IN (@SYSTEMUSERID) query. Those queries count rows
			// owned by any user except this one, not only rows owned by the calling USERID.
			Nullable<Guid> systemuserid = new Guid("{00000000-0000-0000-0000-000000000001}");
			// Holds the latest COUNT result and is also passed as the third argument of each
			// ExecuteScalar call. Each else branch sets it back to 0 before the next query.
			Nullable<int> Count = 0;
            // Nullable comparison makes a null LOOKUPTABLEID unequal to 2 and to every later
            // constant, so null input skips all branches and RETURNVALUE stays 0. For table 2 the
            // item is searched in CLIENTNAMEID columns. The caller's CONTACT, DIGITALDOC and
            // DIGITALDOCCONTAINER rows come first, then rows of other users in FINANCIALCONTAINER
            // and FINANCIALDOCLINEITEM.
            if (LOOKUPTABLEID == 2 && LOOKUPTABLEID != null) {
                string sqlCountText = "SELECT COUNT(CLIENTNAMEID) FROM CONTACT WHERE CLIENTNAMEID = @ITEMID AND USERID = @USERID";
                Parameter[] quickParams = new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				};
                // The COUNT result is cast to Nullable<int>. The test below relies on Count > 0,
                // which is false for both 0 and null, so a null result is treated like no match.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar(sqlCountText, quickParams, Count);
                // Only a positive count marks the item as referenced. That adds 1 and ends the
                // chain for this table, so the remaining tables are never queried.
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CLIENTNAMEID) FROM DIGITALDOC WHERE CLIENTNAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    } else {
                        Count = 0;
                        Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CLIENTNAMEID) FROM DIGITALDOCCONTAINER WHERE CLIENTNAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                        if (Count > 0 && Count != null) {
                            RETURNVALUE = RETURNVALUE + 1;
                        } else {
                            Count = 0;
                            // At this step the owner filter changes from the caller's USERID to
                            // excluding systemuserid. A financial container of any other
                            // non-system user now also counts as a reference.
                            Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CLIENTNAMEID) FROM FINANCIALCONTAINER WHERE CLIENTNAMEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                            if (Count > 0 && Count != null) {
                                RETURNVALUE = RETURNVALUE + 1;
                            } else {
                                Count = 0;
                                // Line items are filtered by owner through their parent document:
                                // the join on FINANCIALDOCID lets the USERID test apply to
                                // FINANCIALDOC. For example, one line item using the item on
                                // another non-system user's document gives Count 1 and RETURNVALUE
                                // 1.
                                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(FINANCIALDOCLINEITEM.CLIENTNAMEID) FROM FINANCIALDOCLINEITEM, FINANCIALDOC WHERE CLIENTNAMEID = @ITEMID AND FINANCIALDOCLINEITEM.FINANCIALDOCID = FINANCIALDOC.FINANCIALDOCID AND FINANCIALDOC.USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                                if (Count > 0 && Count != null) {
                                    RETURNVALUE = RETURNVALUE + 1;
                                }
                            }
                        }
                    }
                }
            } else if (LOOKUPTABLEID == 6 && LOOKUPTABLEID != null) {
                // Table 6 searches EXPENSECATEGORYID, first in the caller's DIGITALDOC rows and
                // then in line items of any non-system user's financial documents.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(EXPENSECATEGORYID) FROM DIGITALDOC WHERE EXPENSECATEGORYID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(FINANCIALDOCLINEITEM.EXPENSECATEGORYID) FROM FINANCIALDOCLINEITEM, FINANCIALDOC WHERE EXPENSECATEGORYID = @ITEMID AND FINANCIALDOCLINEITEM.FINANCIALDOCID = FINANCIALDOC.FINANCIALDOCID AND FINANCIALDOC.USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    }
                }
            } else if (LOOKUPTABLEID == 7 && LOOKUPTABLEID != null) {
                // Table 7 searches LOCATIONNAMEID, first in the caller's DIGITALDOCCONTAINER and
                // then in FINANCIALCONTAINER and USERPROFILE rows of non-system users.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(LOCATIONNAMEID) FROM DIGITALDOCCONTAINER WHERE LOCATIONNAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(LOCATIONNAMEID) FROM FINANCIALCONTAINER WHERE LOCATIONNAMEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    } else {
                        Count = 0;
                        // USERPROFILE is searched as well, so a location stored on any non-system
                        // user's profile also blocks deletion.
                        Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(LOCATIONNAMEID) FROM USERPROFILE WHERE LOCATIONNAMEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                        if (Count > 0 && Count != null) {
                            RETURNVALUE = RETURNVALUE + 1;
                        }
                    }
                }
            } else if (LOOKUPTABLEID == 8 && LOOKUPTABLEID != null) {
                // Table 8 is the only branch whose checks are not chained. This first
                // PAYMENTTYPEID count on non-system users' FINANCIALDOC rows never skips the
                // second query.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(PAYMENTTYPEID) FROM FINANCIALDOC WHERE PAYMENTTYPEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
                Count = 0;
                // This is an independent check on the caller's USERRULEVALUE rows that have
                // RULEVALUEID 10 and a RULEVALUE equal to the item id. A hit adds 2, so the two
                // sources stay distinguishable: a FINANCIALDOC hit plus a rule hit gives 1 + 2 =
                // 3, and a rule hit alone gives 2.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(RULEVALUEID) FROM USERRULEVALUE WHERE RULEVALUEID = 10 AND RULEVALUE = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 2;
                }
            } else if (LOOKUPTABLEID == 9 && LOOKUPTABLEID != null) {
                // Table 9 runs the same five-step chain as table 2 on PROJECTNAMEID. It checks the
                // caller's CONTACT, DIGITALDOC and DIGITALDOCCONTAINER, then FINANCIALCONTAINER
                // and line items of non-system users.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(PROJECTNAMEID) FROM CONTACT WHERE PROJECTNAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(PROJECTNAMEID) FROM DIGITALDOC WHERE PROJECTNAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    } else {
                        Count = 0;
                        Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(PROJECTNAMEID) FROM DIGITALDOCCONTAINER WHERE PROJECTNAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                        if (Count > 0 && Count != null) {
                            RETURNVALUE = RETURNVALUE + 1;
                        } else {
                            Count = 0;
                            // Like the other FINANCIALCONTAINER checks, this query binds
                            // @SYSTEMUSERID instead of @USERID, so the caller's own id is not used
                            // here.
                            Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(PROJECTNAMEID) FROM FINANCIALCONTAINER WHERE PROJECTNAMEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                            if (Count > 0 && Count != null) {
                                RETURNVALUE = RETURNVALUE + 1;
                            } else {
                                Count = 0;
                                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(FINANCIALDOCLINEITEM.PROJECTNAMEID) FROM FINANCIALDOCLINEITEM, FINANCIALDOC WHERE PROJECTNAMEID = @ITEMID AND FINANCIALDOCLINEITEM.FINANCIALDOCID = FINANCIALDOC.FINANCIALDOCID AND FINANCIALDOC.USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                                if (Count > 0 && Count != null) {
                                    RETURNVALUE = RETURNVALUE + 1;
                                }
                            }
                        }
                    }
                }
            } else if (LOOKUPTABLEID == 10 && LOOKUPTABLEID != null) {
                // Table 10 checks PURPOSENAMEID in the caller's DIGITALDOCCONTAINER, then in
                // non-system users' FINANCIALCONTAINER rows.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(PURPOSENAMEID) FROM DIGITALDOCCONTAINER WHERE PURPOSENAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(PURPOSENAMEID) FROM FINANCIALCONTAINER WHERE PURPOSENAMEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    }
                }
            } else if (LOOKUPTABLEID == 11 && LOOKUPTABLEID != null) {
                // Table 11 searches only line items for VENDORNAMEID, with FINANCIALDOC joined in
                // so the owner filter can apply.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(FINANCIALDOCLINEITEM.VENDORNAMEID) FROM FINANCIALDOCLINEITEM, FINANCIALDOC WHERE VENDORNAMEID = @ITEMID AND FINANCIALDOCLINEITEM.FINANCIALDOCID = FINANCIALDOC.FINANCIALDOCID AND FINANCIALDOC.USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 14 && LOOKUPTABLEID != null) {
                // Tables 14 to 18 each test one CONTACT column for the caller: PREFIXID, SUFFIXID,
                // TITLEID, MEETINGPOINTID and CONTACTTYPEID. A single query decides the result for
                // each of them.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(PREFIXID) FROM CONTACT WHERE PREFIXID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 15 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(SUFFIXID) FROM CONTACT WHERE SUFFIXID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 16 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(TITLEID) FROM CONTACT WHERE TITLEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 17 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(MEETINGPOINTID) FROM CONTACT WHERE MEETINGPOINTID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 18 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CONTACTTYPEID) FROM CONTACT WHERE CONTACTTYPEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 19 && LOOKUPTABLEID != null) {
                // Table 19 finds the owner of an action item through CONTACT, joined on
                // ACTIONITEM.DOCID = CONTACT.CONTACTID. Only action items attached to the caller's
                // contacts count. If none are found, the caller's DIGITALDOC rows are tried next.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(ACTIONITEM.ACTIONTYPEID) FROM ACTIONITEM, CONTACT WHERE ACTIONTYPEID = @ITEMID AND ACTIONITEM.DOCID = CONTACT.CONTACTID AND CONTACT.USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(ACTIONTYPEID) FROM DIGITALDOC WHERE ACTIONTYPEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    }
                }
            } else if (LOOKUPTABLEID == 24 && LOOKUPTABLEID != null) {
                // CITYID sits on CONTACTADDRESS. The join on CONTACT.ADDRESSID limits the count to
                // addresses of the caller's contacts.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CONTACTADDRESS.CITYID) FROM CONTACTADDRESS, CONTACT WHERE CITYID = @ITEMID AND CONTACT.ADDRESSID = CONTACTADDRESS.CONTACTADDRESSID AND CONTACT.USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 27 && LOOKUPTABLEID != null) {
                // Tables 27 and 28 share a two-step pattern: the caller's DIGITALDOCCONTAINER
                // first, then any non-system user's FINANCIALCONTAINER, here on CABINETNAMEID.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CABINETNAMEID) FROM DIGITALDOCCONTAINER WHERE CABINETNAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CABINETNAMEID) FROM FINANCIALCONTAINER WHERE CABINETNAMEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    }
                }
            } else if (LOOKUPTABLEID == 28 && LOOKUPTABLEID != null) {
                // Table 28 uses the same two steps on DRAWERNAMEID.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(DRAWERNAMEID) FROM DIGITALDOCCONTAINER WHERE DRAWERNAMEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(DRAWERNAMEID) FROM FINANCIALCONTAINER WHERE DRAWERNAMEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    }
                }
            } else if (LOOKUPTABLEID == 31 && LOOKUPTABLEID != null) {
                // Table 31 checks COUNTRYID in three steps. It looks at the caller's contact
                // addresses first, then non-system users' USERPROFILE rows, and finally
                // VENDORCOMMENT rows reached through the financial tables.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CONTACTADDRESS.COUNTRYID) FROM CONTACTADDRESS, CONTACT WHERE COUNTRYID = @ITEMID AND CONTACT.ADDRESSID = CONTACTADDRESS.CONTACTADDRESSID AND CONTACT.USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(COUNTRYID) FROM USERPROFILE WHERE COUNTRYID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    } else {
                        // VENDORCOMMENT is linked to a line item by LINEITEMID, and the line item
                        // to its document by FINANCIALDOCID. That chain lets the owner filter on
                        // FINANCIALDOC apply. A positive count here is the last chance for this
                        // branch to set RETURNVALUE to 1.
                        Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(COUNTRYID) FROM FINANCIALDOC, FINANCIALDOCLINEITEM, VENDORCOMMENT WHERE FINANCIALDOC.FINANCIALDOCID = FINANCIALDOCLINEITEM.FINANCIALDOCID AND FINANCIALDOCLINEITEM.LINEITEMID = VENDORCOMMENT.LINEITEMID AND FINANCIALDOC.USERID NOT IN (@SYSTEMUSERID) AND COUNTRYID = @ITEMID", new Parameter[] {
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid),
						Database.Parameter.New("@ITEMID" , ITEMID)
				}, Count);
                        if (Count > 0 && Count != null) {
                            RETURNVALUE = RETURNVALUE + 1;
                        }
                    }
                }
            } else if (LOOKUPTABLEID == 33 && LOOKUPTABLEID != null) {
                // Table 33 repeats table 31's three-step pattern for STATEID.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(CONTACTADDRESS.STATEID) FROM CONTACTADDRESS, CONTACT WHERE STATEID = @ITEMID AND CONTACT.ADDRESSID = CONTACTADDRESS.CONTACTADDRESSID AND CONTACT.USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(STATEID) FROM USERPROFILE WHERE STATEID = @ITEMID AND USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    } else {
                        // This query reaches VENDORCOMMENT through the same three-table join as
                        // table 31, keeping the FINANCIALDOC owner filter.
                        Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(STATEID) FROM FINANCIALDOC, FINANCIALDOCLINEITEM, VENDORCOMMENT WHERE FINANCIALDOC.FINANCIALDOCID = FINANCIALDOCLINEITEM.FINANCIALDOCID AND FINANCIALDOCLINEITEM.LINEITEMID = VENDORCOMMENT.LINEITEMID AND FINANCIALDOC.USERID NOT IN (@SYSTEMUSERID) AND STATEID = @ITEMID", new Parameter[] {
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid),
						Database.Parameter.New("@ITEMID" , ITEMID)
				}, Count);
                        if (Count > 0 && Count != null) {
                            RETURNVALUE = RETURNVALUE + 1;
                        }
                    }
                }
            } else if (LOOKUPTABLEID == 35 && LOOKUPTABLEID != null) {
                Count = 0;
                // Table 35 checks TAXSCHEDULEID in the caller's DIGITALDOC, then in line items of
                // non-system users' financial documents.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(TAXSCHEDULEID) FROM DIGITALDOC WHERE TAXSCHEDULEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                } else {
                    Count = 0;
                    Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(FINANCIALDOCLINEITEM.TAXSCHEDULEID) FROM FINANCIALDOCLINEITEM, FINANCIALDOC WHERE TAXSCHEDULEID = @ITEMID AND FINANCIALDOCLINEITEM.FINANCIALDOCID = FINANCIALDOC.FINANCIALDOCID AND FINANCIALDOC.USERID NOT IN (@SYSTEMUSERID)", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@SYSTEMUSERID" , systemuserid)
				}, Count);
                    if (Count > 0 && Count != null) {
                        RETURNVALUE = RETURNVALUE + 1;
                    }
                }
            } else if (LOOKUPTABLEID == 36 && LOOKUPTABLEID != null) {
                // Tables 36 to 41 each test a single DIGITALDOC column for the caller, with one
                // query and no fallback.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(AUTHORID) FROM DIGITALDOC WHERE AUTHORID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 38 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(DIGITALDOCTOPICID) FROM DIGITALDOC WHERE DIGITALDOCTOPICID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 39 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(DIGITALDOCTYPEID) FROM DIGITALDOC WHERE DIGITALDOCTYPEID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 40 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(DIGDOCUSERLOOKUP1ID) FROM DIGITALDOC WHERE DIGDOCUSERLOOKUP1ID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 41 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(DIGDOCUSERLOOKUP2ID) FROM DIGITALDOC WHERE DIGDOCUSERLOOKUP2ID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 42 && LOOKUPTABLEID != null) {
                // Tables 42 and 43 test single DIGITALDOCCONTAINER columns for the caller,
                // DIGDOCCONUSERLOOKUP1ID and DIGDOCCONUSERLOOKUP2ID.
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(DIGDOCCONUSERLOOKUP1ID) FROM DIGITALDOCCONTAINER WHERE DIGDOCCONUSERLOOKUP1ID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            } else if (LOOKUPTABLEID == 43 && LOOKUPTABLEID != null) {
                Count = (Nullable<int>)DatabaseCalls.ExecuteScalar("SELECT COUNT(DIGDOCCONUSERLOOKUP2ID) FROM DIGITALDOCCONTAINER WHERE DIGDOCCONUSERLOOKUP2ID = @ITEMID AND USERID = @USERID", new Parameter[] {
						Database.Parameter.New("@ITEMID" , ITEMID),
						Database.Parameter.New("@USERID" , USERID)
				}, Count);
                if (Count > 0 && Count != null) {
                    RETURNVALUE = RETURNVALUE + 1;
                }
            }

            // No branch assigns returnValue, so this returns 0. Callers must read the ref
            // RETURNVALUE, or the "@ReturnValue" parameter, to learn whether the item is
            // referenced.
            return returnValue;
        }
	}
}
