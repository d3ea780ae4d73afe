/*
 * Builds SQL SELECT statements as text from lists of ccGridDescriptor fields and a
 * ccMultiValueHashTable of search conditions keyed by descriptor. getListOfFieldsToSelect supplies
 * a fixed field list for each enumTables value. getSQLSelectStatement then takes out any
 * SelectTopOrderedBy condition, writes the select list, derives FROM and its joins from the tables
 * that the fields and criteria name, and appends WHERE and ORDER BY. Comparator constants serve
 * both as templates and as switch keys for value formatting. The criteria passed in are edited
 * during a call: the TOP condition and empty conditions are removed, and null-ID values become
 * extra IS NULL conditions.
 */
using System;
using System.Collections;
using com.elmeren.database.utilities;
using com.elmeren.gui.forms;
using com.elmeren.utilities;

namespace com.elmeren.database.sql
{
	internal static class ccSQLFactory
	{
		#region Enums, Constants, & Variables

		/// <summary>
		/// Member order and names carry meaning. getSQLFromClause sizes its flag array by
		/// LAST_ELEMENT, indexes it by each member's int value, and matches Enum.GetName against
		/// each descriptor's TableName. A table is therefore joined only if some member has exactly
		/// its name. New members must go before LAST_ELEMENT.
		/// </summary>
		public enum enumTables
		{
			/// <summary>
			/// ExpenseReportTotalsView has no field list in getListOfFieldsToSelect; it becomes a
			/// FROM root only when some descriptor names it as its table.
			/// </summary>
			ExpenseReportTotalsView,
		    FinancialContainer,
    		FinancialDoc,
    		FinancialDocTaxView,
    		FinancialDocLineItem,
	    	DocImageLink,
    		CompleteContactView,
    		Contact,
    		ContactAddress,
    		ContactPhone,
    		ContactEmail,
    		ContactUrl,
    		ActionItem,
			/// <summary>
			/// The Contact_*ID members are keys for getListOfFieldsToSelect only. Each yields a
			/// single CompleteContactView column, so no table of these names is ever written to a
			/// FROM clause.
			/// </summary>
			Contact_AddressID,	
			Contact_PhoneID1,
			Contact_PhoneID2,
			Contact_PhoneID3,
			Contact_PhoneID4,
			Contact_PhoneID5,
			Contact_EmailID,		
			Contact_UrlID,
			ContactSync,
			DigitalDocContainer,
			DigitalDoc,
    	    /// <summary>
    	    /// Count of the members above; used as an array length and loop bound, never as a
    	    /// table.
    	    /// </summary>
    	    LAST_ELEMENT,
		}
		
		// Constants.
		public const string sAND							= " AND ";
		public const string sOR							= " OR ";
		public const string sBETWEEN					= " (@col BETWEEN @value) ";
		public const string sCONTAINS					= " (@col LIKE @value) ";
		public const string sENDS_WITH					= " (@col LIKE @value)          ";
		public const string sEQUAL						= " (@col = @value) ";
		public const string sGREATER_THAN				= " (@col > @value) ";
		public const string sGREATER_THAN_OR_EQUAL		= " (@col >= @value) ";
		public const string sIN							= " (@col IN (@value)) ";
		/// <summary>
		/// Differs from sIN only by one extra space, so it reaches the same IN branch but stays a
		/// distinct string.
		/// </summary>
		public const string sIN_MATCHING_ITEMS			= " (@col IN (@value))  ";
		public const string sIN_SELECT					= " (@col IN (SELECT DISTINCT @col FROM FinancialDoc WHERE FinancialDocId IN (@value))) ";
		public const string sIS_NULL					= " (@col IS NULL) ";
		public const string sLESS_THAN					= " (@col < @value) ";
		public const string sLESS_THAN_OR_EQUAL			= " (@col <= @value) ";
		public const string sNOT_BETWEEN				= " (@col NOT BETWEEN @value) ";
		public const string sNOT_CONTAINS				= " (@col NOT LIKE @value) ";
		public const string sNOT_ENDS_WITH				= " (@col NOT LIKE @value)       ";
		public const string sNOT_EQUAL					= " (@col <> @value) ";
		public const string sNOT_IN						= " (@col NOT IN (@value)) ";
		public const string sNOT_START_WITH				= " (@col NOT LIKE @value)    ";
		public const string sSTARTS_WITH				= " (@col LIKE @value)      ";

		/// <summary>
		/// Wraps string values and non-numeric ccIDs in prepareSQLValue.
		/// </summary>
		private const string sSQL_QUOTE					= "'";
		/// <summary>
		/// Added around the search text by parseWhereClauseValues for the LIKE comparators.
		/// </summary>
		private const string sSQL_WILDCARD				= "%";

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Returns a new list of ccGridDescriptor entries for one table. For the document tables,
		/// bIDsOnly limits the list to the key column alone. The contact-part, ActionItem and
		/// ContactSync helpers take no flag and always add all their fields. Values without a case,
		/// such as ExpenseReportTotalsView, CompleteContactView, DocImageLink or LAST_ELEMENT, give
		/// an empty list.
		/// </summary>
		public static ArrayList		getListOfFieldsToSelect				(enumTables oTable, bool bIDsOnly)
		{
			ArrayList oFieldsToSelect = new ArrayList();
			
			switch (oTable)
			{
				case enumTables.FinancialContainer:
					setFieldsForFinancialContainer(oFieldsToSelect, bIDsOnly);
					break;
				
				case enumTables.FinancialDoc:
					setFieldsForFinancialDoc(oFieldsToSelect, bIDsOnly);
					break;

				case enumTables.FinancialDocTaxView:
					setFieldsForFinancialDocTaxView(oFieldsToSelect, bIDsOnly);
					break;
				
				case enumTables.FinancialDocLineItem:
					setFieldsForFinancialDocLineItem(oFieldsToSelect, bIDsOnly);
					break;

				// Contact is served by the CompleteContactView field list. Its descriptors
				// therefore name CompleteContactView as their table, and that view becomes the
				// FROM root.
				case enumTables.Contact:
					setFieldsForCompleteContactView(oFieldsToSelect, bIDsOnly);
					break; 

				case enumTables.ContactAddress:
					setFieldsForContactAddress(oFieldsToSelect);
					break;

				case enumTables.ContactPhone:
					setFieldsForContactPhone(oFieldsToSelect);
					break;

				case enumTables.ContactEmail:
					setFieldsForContactEmail(oFieldsToSelect);
					break;

				case enumTables.ContactUrl:
					setFieldsForContactUrl(oFieldsToSelect);
					break;

				case enumTables.ActionItem:
					setFieldsForActionItem(oFieldsToSelect);
					break;
				case enumTables.Contact_AddressID:
					setFieldsForContactAddressID(oFieldsToSelect);
					break;
				
				case enumTables.Contact_EmailID:
					setFieldsForContactEmailID(oFieldsToSelect);
					break;

				case enumTables.Contact_PhoneID1:
					setFieldsForContactPhoneID1(oFieldsToSelect);
					break;
				
				case enumTables.Contact_PhoneID2:
					setFieldsForContactPhoneID2(oFieldsToSelect);
					break;

				case enumTables.Contact_PhoneID3:
					setFieldsForContactPhoneID3(oFieldsToSelect);
					break;

				case enumTables.Contact_PhoneID4:
					setFieldsForContactPhoneID4(oFieldsToSelect);
					break;

				case enumTables.Contact_PhoneID5:
					setFieldsForContactPhoneID5(oFieldsToSelect);
					break;

				case enumTables.Contact_UrlID:
					setFieldsForContactUrlID(oFieldsToSelect);
					break;

				case enumTables.ContactSync:
					setFieldsForContactSync(oFieldsToSelect);
					break;

				case enumTables.DigitalDocContainer:
					setFieldsForDigitalDocContainer(oFieldsToSelect, bIDsOnly);
					break;

				case enumTables.DigitalDoc:
					setFieldsForDigitalDoc(oFieldsToSelect, bIDsOnly);
					break;							  
			}

			return oFieldsToSelect;
		}
				
		/// <summary>
		/// Joins the getDBTarget text of each field with commas, with a space after each target, so
		/// fields A and B give "A , B ". Unlike getSelectClause, it does not skip fields whose
		/// table is "None".
		/// </summary>
		public static string		getListOfFieldsToSelectAsSQLString	(enumTables oTable, bool bIDsOnly)
		{
			string sFieldsToSelect = "";
			
			ArrayList oFieldsToSelect = getListOfFieldsToSelect(oTable, bIDsOnly);

			for (int i = 0; i < oFieldsToSelect.Count; i++)
			{
				ccGridDescriptor oField = (ccGridDescriptor) oFieldsToSelect[i];
				
				if (i > 0)
				{
					sFieldsToSelect += ", ";
				}

				sFieldsToSelect += oField.getDBTarget() + " ";
			}

			return sFieldsToSelect;
		}
		
		/// <summary>
		/// A DISTINCT select of the fields with the conditions, unordered, deleted rows left out.
		/// </summary>
		public static string		getSQLSelectStatement				(ArrayList		aoFieldsToSelect,
																		 ccMultiValueHashTable htWhereCriteria)
		{
			return getSQLSelectStatement(aoFieldsToSelect, htWhereCriteria, new ArrayList(), false, true);
		}

		/// <summary>
		/// Same as the five-argument overload with bIncludeDeleted false, so every selected table
		/// other than image tables gets a Deleted = 0 filter.
		/// </summary>
		public static string		getSQLSelectStatement				(ArrayList		aoFieldsToSelect,
			                                                             ccMultiValueHashTable htWhereCriteria,
																		 ArrayList		aoOrderByFields,
																		 bool			bDistinct)
		{
			return getSQLSelectStatement(aoFieldsToSelect, htWhereCriteria, aoOrderByFields, false, bDistinct);	
		}
		
		/// <summary>
		/// Assembles the statement in a fixed order: find the TOP condition, write SELECT, build
		/// FROM while the TOP condition is still in the criteria, remove it, then write WHERE and
		/// ORDER BY. A null order list is replaced by a new one. A non-null list is changed in
		/// place when a TOP descriptor is inserted at its front.
		/// </summary>
		public static string		getSQLSelectStatement				(ArrayList		aoFieldsToSelect,
																		 ccMultiValueHashTable htWhereCriteria,
																		 ArrayList		aoOrderByFields,
																		 bool			bIncludeDeleted,
																		 bool			bDistinct)
		{
			ccSearchConditionCriteria oTopCondition = null;
			
			if (aoOrderByFields == null)
			{
				aoOrderByFields = new ArrayList();
			}

			#region Loop through WhereCriteria and look for a "SelectTopOrderedBy"

			// Only the first SelectTopOrderedBy condition found is used; both loops stop once it
			// is set. Its descriptor goes to the front of the ordering, so it becomes the primary
			// sort key, and getOrderByClause gives it DESC.
			if (htWhereCriteria != null)
			{
				IEnumerator oCurrentKeysEnum = htWhereCriteria.GetEnumerator();
				while (oCurrentKeysEnum.MoveNext())
				{                
					// The table maps each descriptor to an ArrayList of conditions, and
					// getWhereClause later ORs together all conditions under one key.
					ArrayList aoConditions = (ArrayList) htWhereCriteria[((DictionaryEntry) oCurrentKeysEnum.Current).Key];
		
					for (int k = 0; k < aoConditions.Count; k++)
					{
						ccSearchConditionCriteria oCondition = (ccSearchConditionCriteria) aoConditions[k];

						if (oCondition.DBOperations == enumDBOperations.SelectTopOrderedBy)
						{
							oTopCondition = oCondition;
							aoOrderByFields.Insert(0, oCondition.Descriptor);
							
							break;
						}
					}
				
					if (oTopCondition != null)
					{
						break;
					}
				}
			}

			#endregion
			
			#region SELECT * FROM		
			
			string sSelect = getSelectClause(aoFieldsToSelect, oTopCondition, bDistinct);

			// With DISTINCT, SQL Server requires ORDER BY columns to appear in the select list, so
			// any order target not already present is appended. The presence test is a substring
			// search over the whole SELECT text.
			if (bDistinct)
			{
				for (int g = 0; g < aoOrderByFields.Count; g++)
				{
					ccGridDescriptor oFakeField = (ccGridDescriptor) aoOrderByFields[g];

					if (!sSelect.Contains(oFakeField.getDBTarget()))
					{
						sSelect += ", " +  oFakeField.getDBTarget();
					}
				}
			}

			#endregion		

			#region SELECT ... FROM

			// FROM is built from the select fields plus every criteria key, so tables used only
			// for filtering are still joined.
			string sFrom = getSQLFromClause(aoFieldsToSelect, htWhereCriteria);

			// the TOP condition is no WHERE condition; it stays in the criteria until here so that its table is joined
			if (oTopCondition != null)
			{
				// htWhereCriteria is non-null here, because oTopCondition is only set inside the
				// null check above.
				htWhereCriteria.Remove(oTopCondition.Descriptor, oTopCondition);
			}
			
			#endregion

			#region SELECT ... WHERE

			// A TOP condition forces the Deleted = 0 filters even when bIncludeDeleted is true.
			string sWhere = getWhereClause(htWhereCriteria, aoFieldsToSelect, bIncludeDeleted, (oTopCondition != null));
			
			// The ORDER BY text is appended after getWhereClause has returned. It is therefore not
			// passed through ccSanitize.sanitizeSQLstring along with the WHERE text.
			if (aoOrderByFields.Count > 0)
			{
				sWhere += getOrderByClause(aoOrderByFields, oTopCondition);
			}
			
			#endregion

			// The pieces join without added separators. The SELECT list ends without a space, FROM
			// starts with " FROM" and ends with a space, and the WHERE text either starts directly
			// with "WHERE" or is empty.
			return sSelect + sFrom + sWhere;
		}
		
		#endregion

		#region Private Static Methods

		#region getSQLSelectStatement() helpers

		/// <summary>
		/// Writes "SELECT ", optionally "DISTINCT ", then "TOP (n) ", where n is the TOP
		/// condition's first value formatted by prepareSQLValue; an int 10 gives TOP (10). Fields
		/// whose TableName is "None" are left out, and iFieldCounter puts commas only between
		/// written fields. For example, a None field followed by A and B gives "SELECT A, B".
		/// </summary>
		private static string getSelectClause(IList oFieldsToSelect, ccSearchConditionCriteria oTopCondition, bool bDistinct)
		{
			string		sSelectClause = "SELECT ";
			int			iFieldCounter = 0;


			if (bDistinct)
			{
				sSelectClause += "DISTINCT ";
			}
			
			if (oTopCondition != null)
			{
				sSelectClause += "TOP (" + prepareSQLValue(oTopCondition.ValueList[0]) + ") ";
			}
			
			
			for (int i = 0; i < oFieldsToSelect.Count; i++)
			{
				ccGridDescriptor oField = (ccGridDescriptor) oFieldsToSelect[i];
			
				if (! oField.TableName.Equals("None"))
				{
					if (iFieldCounter != 0)
					{
						sSelectClause += ", ";
					}

					sSelectClause += oField.getDBTarget();

					iFieldCounter++;
				}
			}

			return sSelectClause;
		}
		
		/// <summary>
		/// Marks every enumTables member whose name equals the TableName of a select field or of a
		/// criteria key; names matching no member are ignored. One marked table gives " FROM T ",
		/// and no marked table gives just " FROM ". Otherwise only the first matching group is
		/// written, tested in this order: financial tables, contact tables, FinancialDocTaxView,
		/// digital documents. Joins are chosen by searching the text built so far, so the order of
		/// the blocks below matters.
		/// </summary>
		private static string getSQLFromClause(IList oFieldsToSelect, IDictionary htWhereCriteria)
		{
			string	strReturn			= " FROM";
			bool[]  abTablesToInclude	= new bool[(int) enumTables.LAST_ELEMENT];
			
			// Figure out which tables are needed for SELECT.
			for (int i = 0; i < oFieldsToSelect.Count; i++)
			{
				// Entries that are not ccGridDescriptor are skipped through the as-cast.
				ccGridDescriptor oField = oFieldsToSelect[i] as ccGridDescriptor;

				if (oField != null)
				{
					for (int j = 0; j < (int) enumTables.LAST_ELEMENT; j++)
					{
						string	sTableName = Enum.GetName(typeof(enumTables), j);

						if (sTableName.Equals(oField.TableName))
						{
							abTablesToInclude[j] = true;
						}
					}
				}
			}
			
			// Figure out which tables are needed for WHERE.            
			if (htWhereCriteria != null)
			{
				IDictionaryEnumerator		ideParameterList = htWhereCriteria.GetEnumerator();

				while (ideParameterList.MoveNext())
				{
                    // Only the keys matter here; the conditions under them are not read.
                    ccGridDescriptor oField = ideParameterList.Entry.Key as ccGridDescriptor;

                    if (oField != null)
					{
						for (int j = 0; j < (int) enumTables.LAST_ELEMENT; j++)
						{
							string	sTableName = Enum.GetName(typeof(enumTables), j);

							if (sTableName.Equals(oField.TableName))
							{
								abTablesToInclude[j] = true;
							}
						}
					}
				}
			}

			
			// Determine how many tables will need to be included.
			int iCounter			= 0;			
			string sIncludedtable	= "";
			for (int i = 0; i < abTablesToInclude.Length; i++)
			{
				if (abTablesToInclude[i])
				{
					iCounter++;
					sIncludedtable = Enum.GetName(typeof(enumTables), i);
				}
			}

			// Any single table is written bare without joins, including tables that belong to no
			// group below, such as ContactSync or ActionItem.
			if (iCounter == 1)
			{
				strReturn += " " + sIncludedtable;
			}

			#region Special Query order for ERs / Line Items

			else
			if (abTablesToInclude[(int) enumTables.ExpenseReportTotalsView]
				|| abTablesToInclude[(int) enumTables.FinancialContainer]
				|| abTablesToInclude[(int) enumTables.FinancialDoc]
				|| abTablesToInclude[(int) enumTables.FinancialDocLineItem])
			{
				// ExpenseReportTotalsView, when marked, is the root, and the blocks below join to
				// it in preference to FinancialContainer.
				if (abTablesToInclude[(int) enumTables.ExpenseReportTotalsView])
				{
					strReturn += " ExpenseReportTotalsView";
				}                
			
				// Take care of the situation where we search by Client & Project while looking at ER Detail.
				if (abTablesToInclude[(int) enumTables.FinancialContainer])
				{
					// The text search detects whether the view root was written just above.
					if (strReturn.IndexOf(" ExpenseReportTotalsView") != -1)
					{
						strReturn += " INNER JOIN FinancialContainer ON FinancialContainer.FinancialContainerId = ExpenseReportTotalsView.FinancialContainerId";
					}
					else
					{
						strReturn += " FinancialContainer";
					}
				}

				// Take care of the situation where we search by SentTo/ReceivedFrom While on the ER Detail
				if (abTablesToInclude[(int) enumTables.FinancialDoc] 
					|| (!abTablesToInclude[(int) enumTables.FinancialDoc]
						&& (strReturn.IndexOf(" FinancialContainer") != -1
							|| strReturn.IndexOf(" ExpenseReportTotalsView") != -1)
						&& (abTablesToInclude[(int) enumTables.DocImageLink] || abTablesToInclude[(int)enumTables.FinancialDocLineItem])))
				{
					// FinancialDoc is also brought in when it is not marked but a root exists and
					// DocImageLink or FinancialDocLineItem is marked, since both of those join
					// through FinancialDoc. For example, FinancialContainer plus
					// FinancialDocLineItem give " FROM FinancialContainer INNER JOIN FinancialDoc
					// ON FinancialDoc.FinancialContainerId =
					// FinancialContainer.FinancialContainerId INNER JOIN FinancialDocLineItem ON
					// FinancialDocLineItem.FinancialDocId = FinancialDoc.FinancialDocId ".
					if (strReturn.IndexOf(" ExpenseReportTotalsView") != -1)
					{
						strReturn += " INNER JOIN FinancialDoc ON FinancialDoc.FinancialContainerId = ExpenseReportTotalsView.FinancialContainerId";
					} 
					else
					if (strReturn.IndexOf(" FinancialContainer") != -1)
					{
						strReturn += " INNER JOIN FinancialDoc ON FinancialDoc.FinancialContainerId = FinancialContainer.FinancialContainerId";
					}
					else
					{
						strReturn += " FinancialDoc";
					}
				}

				// At this point " FinancialDoc" can only match the FinancialDoc root or the join
				// just written, so the line items join to it. Otherwise the line items become the
				// root.
				if (abTablesToInclude[(int) enumTables.FinancialDocLineItem])
				{
					if (strReturn.IndexOf(" FinancialDoc") != -1)
					{
						strReturn += " INNER JOIN FinancialDocLineItem ON FinancialDocLineItem.FinancialDocId = FinancialDoc.FinancialDocId";
					}
					else
					{
						strReturn += " FinancialDocLineItem";
					}
				}

				if (abTablesToInclude[(int) enumTables.DocImageLink])
				{
					// " FinancialDoc" alone would also match " FinancialDocLineItem", so the check
					// asks for a following space or the end of the text. For example,
					// setFieldsForFinancialDoc marks FinancialDoc and DocImageLink, giving " FROM
					// FinancialDoc LEFT OUTER JOIN DocImageLink ON DocImageLink.DocId =
					// FinancialDoc.FinancialDocId ".
					if (strReturn.IndexOf(" FinancialDoc ") != -1 || strReturn.EndsWith(" FinancialDoc"))
					{
						strReturn += " LEFT OUTER JOIN DocImageLink ON DocImageLink.DocId = FinancialDoc.FinancialDocId";
					}
					else
						if (strReturn.IndexOf(" FinancialDocLineItem") != -1)
					{
						// With only line items present, images link through the line item's
						// FinancialDocId.
						strReturn += " LEFT OUTER JOIN DocImageLink ON DocImageLink.DocId = FinancialDocLineItem.FinancialDocId";
					}                    
				}
			}
			#endregion

			#region Special query for Contacts
			
			else
			if (abTablesToInclude[(int) enumTables.CompleteContactView] 
				|| abTablesToInclude[(int) enumTables.Contact] 
				|| abTablesToInclude[(int) enumTables.ContactAddress] 
				|| abTablesToInclude[(int) enumTables.ContactPhone] 
				|| abTablesToInclude[(int) enumTables.ContactEmail]
				|| abTablesToInclude[(int) enumTables.ContactUrl])
			{
				// rootTable stays empty when neither CompleteContactView nor Contact is marked,
				// and each child table is then written bare instead of joined.
				string rootTable = "";

				// CompleteContactView wins over Contact as the root. The joins below use the
				// chosen root's AddressID, EmailID, PhoneID, UrlID and ContactID columns.
				if (abTablesToInclude[(int) enumTables.CompleteContactView])
				{
					strReturn += " CompleteContactView";
					rootTable = "CompleteContactView";
				}
				else
				if (abTablesToInclude[(int) enumTables.Contact])
				{
					strReturn += " Contact";
					rootTable = "Contact";
				}
				
				if (abTablesToInclude[(int) enumTables.ContactAddress])
				{   
					if (!rootTable.Equals(""))
					{
						// LEFT OUTER JOIN keeps contacts whose AddressID matches no ContactAddress
						// row. The email, phone and url joins below follow the same pattern.
						strReturn += " LEFT OUTER JOIN ContactAddress ON " + rootTable + ".AddressID = ContactAddress.ContactAddressID"; 
					}
					else
					{
						strReturn += " ContactAddress";
					}
				}

				if (abTablesToInclude[(int) enumTables.ContactEmail])
				{   
					if (!rootTable.Equals(""))
					{
						strReturn += " LEFT OUTER JOIN ContactEmail ON " + rootTable + ".EmailID = ContactEmail.ContactEmailID"; 
					}
					else
					{
						strReturn += " ContactEmail";
					}
				}
				
				if (abTablesToInclude[(int) enumTables.ContactPhone])
				{
					if (!rootTable.Equals(""))
					{
						strReturn += " LEFT OUTER JOIN ContactPhone ON " + rootTable + ".PhoneID = ContactPhone.ContactPhoneID"; 
					}
					else
					{
						strReturn += " ContactPhone";
					}
				}

				if (abTablesToInclude[(int) enumTables.ContactUrl])
				{
					if (!rootTable.Equals(""))
					{
						strReturn += " LEFT OUTER JOIN ContactUrl ON " + rootTable + ".UrlID = ContactUrl.ContactUrlID"; 
					}
					else
					{
						strReturn += " ContactUrl";
					}
				}

				if (abTablesToInclude[(int) enumTables.DocImageLink])
				{
					// setFieldsForCompleteContactView adds a DocImageLink field, so every full
					// contact select reaches this join on ContactID.
					strReturn += " LEFT OUTER JOIN DocImageLink ON " + rootTable + ".ContactID = DocImageLink.DocId "; 
				}

			}								 
			#endregion

			else
			if (abTablesToInclude[(int) enumTables.FinancialDocTaxView])
			{
				// The tax view stands alone and is reached only when no financial or contact table
				// is also marked.
				strReturn += " FinancialDocTaxView";
			}

			#region Special Query Order for DigitalDoc, DigitalDocContainer
			
			else 
			if (abTablesToInclude[(int) enumTables.DigitalDocContainer] 
				|| abTablesToInclude[(int) enumTables.DigitalDoc])
			{
				// DigitalDocContainer is the root when marked, with DigitalDoc inner-joined to it
				// on DigitalDocContainerID.
				if (abTablesToInclude[(int) enumTables.DigitalDocContainer])
				{
					strReturn += " DigitalDocContainer";
				}

				if (abTablesToInclude[(int)enumTables.DigitalDoc]
					|| (!abTablesToInclude[(int)enumTables.DigitalDoc]
						&& strReturn.IndexOf(" FinancialContainer") != -1
						&& abTablesToInclude[(int) enumTables.DocImageLink]))
				{
					if (strReturn.IndexOf(" DigitalDocContainer") != -1)
					{
						strReturn += " INNER JOIN DigitalDoc ON DigitalDoc.DigitalDocContainerID = DigitalDocContainer.DigitalDocContainerID";
					}
					else
					{
						strReturn += " DigitalDoc";
					}

				}

				// Images join to DigitalDoc by DigitalDocID. setFieldsForDigitalDoc marks
				// DocImageLink, so its full field list gives " FROM DigitalDoc LEFT OUTER JOIN
				// DocImageLink ON DocImageLink.DocId = DigitalDoc.DigitalDocID ".
				if (abTablesToInclude[(int) enumTables.DocImageLink] && strReturn.IndexOf(" DigitalDoc") != -1)
				{
					strReturn += " LEFT OUTER JOIN DocImageLink ON DocImageLink.DocId = DigitalDoc.DigitalDocID";
				}
			}
			
			#endregion

		
			// Trailing space so that the WHERE text can follow directly.
			strReturn += " ";
			
			return strReturn ;
		}
		
		/// <summary>
		/// Each criteria key produces one parenthesised group whose conditions are joined by or.
		/// The first group starts with WHERE and later groups with AND. A Deleted = 0 test is then
		/// added for each selected table, unless deleted rows are requested without TOP. The
		/// condition lists are edited in place, so the caller's criteria change.
		/// </summary>
		private static string getWhereClause(IDictionary		        htWhereCriteria,
		                                     IList			            aoFieldsToSelect,
		                                     bool				        bIncludeDeleted,
		                                     bool				        bHasTopCondition)
		{
			string				sWhere	= "";
			
			#region WHERE x = y when they provide us with search criteria

			if (htWhereCriteria != null && htWhereCriteria.Count > 0)
			{
				IEnumerator	ieParameterList = htWhereCriteria.GetEnumerator();
				
				while (ieParameterList.MoveNext())
				{
					string		sCurrentStatement = "";
					
					// The for loop rechecks Count on every pass, so IS NULL clones appended below
					// are processed in the same pass, and removals shift later conditions down.
					ArrayList aoConditions = (ArrayList) htWhereCriteria[((DictionaryEntry) ieParameterList.Current).Key];
					for (int k = 0; k < aoConditions.Count; k++)
					{
						string		sStatement = "";
						ccSearchConditionCriteria oCriteria = (ccSearchConditionCriteria) aoConditions[k];
						
                        // A value equal to ccID.NULL_GUID_ID becomes a separate test. Its first
                        // occurrence is removed, and a clone of the condition with the IS NULL
                        // comparator and no values is appended to the same list. For example, IN
                        // with 5 and NULL_GUID_ID becomes an IN test on 5 ORed with IS NULL on the
                        // same column. If that was the only value, the emptied original is dropped
                        // below.
                        if (!oCriteria.Comparator.Equals(sIS_NULL))
                        {
                            if (oCriteria.ValueList.Contains(ccID.NULL_GUID_ID))
                            {
                                int index = oCriteria.ValueList.IndexOf(ccID.NULL_GUID_ID);
                                oCriteria.ValueList.RemoveAt(index);
                                ccSearchConditionCriteria isNullCriteria = oCriteria.Clone() as ccSearchConditionCriteria;

                                if (isNullCriteria != null)
                                {
                                    isNullCriteria.Comparator = sIS_NULL;
                                    isNullCriteria.ValueList = new ArrayList();
                                    aoConditions.Add(isNullCriteria);
                                }
                            }
                        }

						// Are there valid criteria? Valid means there are values or the comparator is "IS NULL".
						if (oCriteria.ValueList.Count > 0 || oCriteria.Comparator.Equals(sIS_NULL))
						{
							sStatement = sStatement + oCriteria.Comparator;

							// IS NULL should just quit here...
							if (oCriteria.Comparator.Equals(sIS_NULL))
							{
								sStatement = sStatement.Replace("@col", oCriteria.Descriptor.getDBTarget());
                            }
							else
							{
								// Only the first value's type is checked. For a DateTime, the
								// column is converted to 10-character date text and back, which
								// drops the time of day so it compares against the date-only value
								// from prepareSQLValue.
								if (oCriteria.ValueList[0] is DateTime)
								{
									sStatement = sStatement.Replace("@col", "CONVERT(DateTime, CONVERT(VARCHAR(10), " + oCriteria.Descriptor.getDBTarget() + ", 101))");
								}
								else
								{
									sStatement = sStatement.Replace("@col", oCriteria.Descriptor.getDBTarget());
								}
								sStatement = sStatement.Replace("@value", parseWhereClauseValues(oCriteria.ValueList, oCriteria.Comparator));
							}
						}
						else
						{
							// A condition with no values and no IS NULL comparator is removed from
							// the caller's list. k-- makes the next pass read the element that
							// moved into this slot.
							aoConditions.RemoveAt(k);
							k--;
						}
 
                        if (!sStatement.Equals(""))
                        {
                            // Empty conditions are removed before the loop moves on, so the first
                            // condition written always sits at index 0, and only later ones get
                            // the or prefix.
                            if (k > 0)
                            {
                                sStatement = " or " + sStatement;
                            }

							sCurrentStatement += sStatement;
                        }

					}
				
					// A key whose conditions were all dropped adds nothing, not an empty pair of
					// parentheses.
					if (! sCurrentStatement.Equals(""))
					{
						if (sWhere == "")
						{
							sCurrentStatement = "WHERE (" + sCurrentStatement;
						}
						else
						{
							sCurrentStatement = "AND (" + sCurrentStatement;
						}
						
						sCurrentStatement += ") ";

						sWhere += sCurrentStatement;
					}
				}
			}													
			#endregion		

			
			#region WHERE Deleted = 0 for each selected table

			// Deleted filters cover the select fields' tables only; tables reached only through
			// criteria keys are not filtered. Tables whose name contains "Image", such as
			// DocImageLink, are skipped. The text search keeps each table's test from being added
			// twice when many fields share a table; FinancialDoc fields plus DocImageLink add only
			// (FinancialDoc.Deleted = 0).
			if (! bIncludeDeleted || bHasTopCondition)
			{
				for (int j = 0; j < aoFieldsToSelect.Count; j++)
				{
					ccGridDescriptor		oGridDescriptor = (ccGridDescriptor) aoFieldsToSelect[j];
					
					string			sTableName = oGridDescriptor.TableName;
					
					if (sTableName.IndexOf("Image") == -1)
					{
						string			sDeleteSearch = "(" + sTableName + ".Deleted = 0) ";
						
						if (sWhere.IndexOf(sDeleteSearch) == -1)
						{
							// Looks for WHERE text, because the criteria loop may or may not have
							// written one.
							if (sWhere.IndexOf("WHERE") == -1)
							{
								sWhere += "WHERE " + sDeleteSearch;
							}
							else
							{
								sWhere += "AND " + sDeleteSearch;
							}
						}
					}
				}
			}
			
			#endregion

			return ccSanitize.sanitizeSQLstring(sWhere, false);
		}
		
		/// <summary>
		/// Writes " ORDER BY " before the first target and ", " before later ones, each followed by
		/// a space. Only the field whose getDBTarget text equals the TOP descriptor's gets DESC, so
		/// TOP (n) returns the n rows with the highest values; the others sort ascending by
		/// default. For example, TOP field T then field F give " ORDER BY T DESC , F ".
		/// </summary>
		private static string getOrderByClause(IList oOrderByFields, ccSearchConditionCriteria oTopCondition)
		{
			string sOrderBy = "";
						
			for (int i = 0; i < oOrderByFields.Count; i++)
			{
				string sDescending = "";

				ccGridDescriptor oField = (ccGridDescriptor) oOrderByFields[i];

				if (oTopCondition != null && oTopCondition.Descriptor.getDBTarget().Equals(oField.getDBTarget()))
				{
					sDescending = " DESC"; 
				}

				if (i == 0)
				{
					sOrderBy += " ORDER BY " + oField.getDBTarget() + sDescending + " ";
				}
				else
				{
					sOrderBy += ", " + oField.getDBTarget() + sDescending + " ";
				}
			}
		
			return sOrderBy;
		}
		
		private static string parseWhereClauseValues(IList oValueList, string sComparator)
		{
			string	sSearchTerm;

            switch (sComparator)
			{
                case sNOT_CONTAINS:
				case sCONTAINS:
					// Concatenating with % turns any value into a string, so prepareSQLValue
					// always quotes it. abc gives '%abc%' and a number 12 gives '%12%'; the
					// starts-with and ends-with cases below give 'abc%' and '%abc'.
					sSearchTerm = prepareSQLValue(sSQL_WILDCARD + oValueList[0] + sSQL_WILDCARD);
					break;
                case sNOT_START_WITH:
				case sSTARTS_WITH:
					sSearchTerm = prepareSQLValue(oValueList[0] + sSQL_WILDCARD);
					break;
                case sNOT_ENDS_WITH:
				case sENDS_WITH:
					sSearchTerm = prepareSQLValue(sSQL_WILDCARD + oValueList[0]);
					break;
                case sNOT_IN:
				case sIN:
				case sIN_SELECT:
				case sIN_MATCHING_ITEMS:
					sSearchTerm = parseInValues(oValueList);
					break;
                case sNOT_BETWEEN:
				case sBETWEEN:
					sSearchTerm = parseBetweenValues(oValueList);
					break;
				default:
					sSearchTerm = prepareSQLValue(oValueList[0]);
					break;
			}

			return sSearchTerm;
		}

		/// <summary>
		/// Formats each value with prepareSQLValue and joins them with ", ", so 1, 2 and x give 1,
		/// 2, 'x'; the template supplies the parentheses. An empty list gives empty text, but
		/// getWhereClause never sends one here, because it drops conditions without values.
		/// </summary>
		private static string parseInValues(IList oValueList)
		{
			string		sInValues = "";
			
			for (int i = 0; i < oValueList.Count; i++)
			{
				string		sValue = prepareSQLValue(oValueList[i]);

				if (i == 0)
				{
					sInValues += sValue;
				}
				else
				{
					sInValues += ", " + sValue;
				}
			}

			return sInValues;
		}

		/// <summary>
		/// Needs at least two values, and any beyond the second are ignored. Values 1 and 5 give "1
		/// and 5 ", so the template reads BETWEEN 1 and 5.
		/// </summary>
		private static string parseBetweenValues(IList oValueList)
		{
			string		sValue1 = prepareSQLValue(oValueList[0]);
			string		sValue2 = prepareSQLValue(oValueList[1]);
			
			return sValue1 + " and " + sValue2 + " ";
		}

		/// <summary>
		/// Picks the format by runtime type, in this order. Strings and ccIDs whose text is not a
		/// number are quoted after ccSanitize.sanitizeSQLstring. A DateTime becomes a CONVERT of
		/// month/day/year text with no zero padding and no time. Numeric ccIDs and boxed numeric
		/// primitives are written bare with ToString. Anything else, such as bool, is quoted like a
		/// string. A null value reaches the last line, where ToString throws.
		/// </summary>
		private static string prepareSQLValue(object oValue)
		{
			if (oValue is string || (oValue is ccID && ! IsNumeric(oValue.ToString())))
			{
				return sSQL_QUOTE + ccSanitize.sanitizeSQLstring(oValue.ToString()) + sSQL_QUOTE;
			}

			if ( oValue is DateTime )
			{
				DateTime	oDateTime = (DateTime) oValue;

				return "CONVERT(DateTime, '" + oDateTime.Month + "/" + oDateTime.Day +"/" + oDateTime.Year + "')";
			}

			if (oValue is ccID || isNumericValue(oValue))
			{
				return oValue.ToString();
			}

			return sSQL_QUOTE + ccSanitize.sanitizeSQLstring(oValue.ToString()) + sSQL_QUOTE;
		}

		/// <summary>
		/// True only for the boxed integer and floating-point types and decimal. bool and char are
		/// not included, so prepareSQLValue quotes them.
		/// </summary>
		private static bool isNumericValue(object oValue)
		{
			return oValue is byte || oValue is sbyte
				|| oValue is short || oValue is ushort
				|| oValue is int || oValue is uint
				|| oValue is long || oValue is ulong
				|| oValue is float || oValue is double
				|| oValue is decimal;
		}

		/// <summary>
		/// Parses with NumberStyles.Any and the invariant culture, so signs, group separators,
		/// decimal points and exponents are accepted. It is used only to decide whether a ccID's
		/// text is written bare.
		/// </summary>
		private static bool IsNumeric(string stringToTest)
		{
			const System.Globalization.NumberStyles style = 
				System.Globalization.NumberStyles.Any;

			double result;
			return Double.TryParse(stringToTest, style, 
				System.Globalization.NumberFormatInfo.InvariantInfo, out result);
		}
		#endregion

		#region getListOfFieldsToSelect() helpers

		/// <summary>
		/// Every descriptor from the set-fields helpers except the tax view's is built here. They
		/// share the same fixed constructor arguments and differ only in object type, field name,
		/// table name and the lookup flag. The SQL builders in this class read only TableName and
		/// getDBTarget from them.
		/// </summary>
		private static ccGridDescriptor getFieldDescriptor(enumObjectTypes oObjectType, string sFieldName, string sTableName, bool bIsLookup)
		{
			return new ccGridDescriptor(oObjectType, null, 1, sFieldName, sTableName, "", true, 10, 0, 0, true, 0, null, null, 50, 1, true, true, bIsLookup, null);
		}

		/// <summary>
		/// The DigitalDocID key always comes first, and with bIDsOnly it is the whole list. The
		/// full list ends with DatabaseName from DocImageLink, which makes getSQLFromClause
		/// left-join the image table. Because that table's name contains Image, it gets no Deleted
		/// test.
		/// </summary>
		private static void setFieldsForDigitalDoc	(ArrayList aoFields, bool bIDsOnly)
		{
			// Main table.
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DigitalDocID", "DigitalDoc", false));

			if (bIDsOnly)
			{
				return;
			}


			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DigitalDocContainerID", "DigitalDoc", false));


			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "UserId", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DocTitle", "DigitalDoc", false));
		
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "ExpenseCategoryId", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DigitalDocTypeId", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "ActionTypeId", "DigitalDoc", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "ClientNameId", "DigitalDoc", true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "ProjectNameId", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DigitalDocTopicId", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "AuthorId", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "ReceivedFromID", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "SentToID", "DigitalDoc", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "Personal", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "Billable", "DigitalDoc", false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "UserDate1", "DigitalDoc", false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "UserBool1", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "UserBool2", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DigDocUserLookup1Id", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DigDocUserLookup2Id", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "UserText1", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "UserText2", "DigitalDoc", false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DateSent", "DigitalDoc", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DocDate", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "TaxScheduleId", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "HasComments", "DigitalDoc", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DateCreated", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DateModified", "DigitalDoc", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "Deleted", "DigitalDoc", false));
			
			// Image table.
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocDescriptor, "DatabaseName", "DocImageLink", false));
		}

		/// <summary>
		/// Unlike DigitalDoc, the container list adds no DocImageLink field, so on its own it is a
		/// single-table query on DigitalDocContainer.
		/// </summary>
		private static void setFieldsForDigitalDocContainer(ArrayList aoFields, bool bIDsOnly)
		{
			// Main table.
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "DigitalDocContainerID", "DigitalDocContainer", false));

			if (bIDsOnly)
			{
				return;
			}
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "UserId", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "CabinetNameId", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "DrawerNameId", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "ContainerName", "DigitalDocContainer", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "StartPeriod", "DigitalDocContainer", true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "EndPeriod", "DigitalDocContainer", true));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "ClientNameId", "DigitalDocContainer", true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "ProjectNameId", "DigitalDocContainer", true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "LocationNameId", "DigitalDocContainer", true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "PurposeNameId", "DigitalDocContainer", false));
						
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "UserBool1", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "UserBool2", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "DigDocConUserLookup1Id", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "DigDocConUserLookup2Id", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "UserText1", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "UserText2", "DigitalDocContainer", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "DateSent", "DigitalDocContainer", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "HasComments", "DigitalDocContainer", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "DateCreated", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "DateModified", "DigitalDocContainer", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.DigitalDocContainerDescriptor, "Deleted", "DigitalDocContainer", false));
		}

        #region Contact
        /// <summary>
        /// Takes no bIDsOnly flag, so all six fields are always added with the key first.
        /// ContactSync belongs to no join group in getSQLFromClause, so it appears in FROM only
        /// when it is the sole marked table.
        /// </summary>
        private static void setFieldsForContactSync(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ContactSyncID", "ContactSync", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ContactID", "ContactSync", false));			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ExternalID", "ContactSync", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ContactSyncProductId", "ContactSync", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "Deleted", "ContactSync", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "LastSyncDate", "ContactSync", false));
			
		}
		
		/// <summary>
		/// This and the following one-field helpers each return a single CompleteContactView ID
		/// column, for the enumTables value of the same name.
		/// </summary>
		private static void setFieldsForContactUrlID(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "UrlID", "CompleteContactView", false));
		}

		private static void setFieldsForContactPhoneID5(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID5", "CompleteContactView", false));
		}
	
		private static void setFieldsForContactPhoneID4(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID4", "CompleteContactView", false));
		}
	
		private static void setFieldsForContactPhoneID3(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID3", "CompleteContactView", false));
		}
	
		private static void setFieldsForContactPhoneID2(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID2", "CompleteContactView", false));
		}
	
		private static void setFieldsForContactPhoneID1(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID1", "CompleteContactView", false));
		}

		private static void setFieldsForContactEmailID(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "EmailID", "CompleteContactView", false));
		}

		private static void setFieldsForContactAddressID(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "AddressID", "CompleteContactView", false));
		}

		/// <summary>
		/// Adds six ActionItem columns regardless of bIDsOnly. Like ContactSync, ActionItem has no
		/// join group and is written to FROM only when it is the sole marked table.
		/// </summary>
		private static void setFieldsForActionItem(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ActionItem, "ActionItemID", "ActionItem", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ActionItem, "DocID", "ActionItem", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ActionItem, "ActionTypeId", "ActionItem", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ActionItem, "ActionDate", "ActionItem", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ActionItem, "Other", "ActionItem", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ActionItem, "IsCompleted", "ActionItem", false));
		}
		
		/// <summary>
		/// The contact part lists name their own tables. Combined with CompleteContactView fields,
		/// they are left-joined to the view on UrlID, EmailID, PhoneID or AddressID.
		/// </summary>
		private static void setFieldsForContactUrl(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ContactUrl, "ContactUrlID", "ContactUrl", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ContactUrl, "Url", "ContactUrl", false));
		}

		private static void setFieldsForContactEmail(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ContactEmail, "ContactEmailID", "ContactEmail", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ContactEmail, "Email", "ContactEmail", false));
		}
		
		private static void setFieldsForContactPhone(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ContactPhone, "ContactPhoneID", "ContactPhone", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ContactPhone, "PhoneTypeId", "ContactPhone", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ContactPhone, "SimpleNumber", "ContactPhone", false));
		}

		/// <summary>
		/// Uses the Contact object type but the ContactAddress table; only the table name decides
		/// the joins.
		/// </summary>
		private static void setFieldsForContactAddress(ArrayList aoFields)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ContactAddressID", "ContactAddress", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "Street1", "ContactAddress", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "Street2", "ContactAddress", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "CityId", "ContactAddress", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "StateId", "ContactAddress", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "CountryId", "ContactAddress", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "Zip", "ContactAddress", false));
		}
	
		/// <summary>
		/// Serves enumTables.Contact. The ContactID key comes first and is all that bIDsOnly
		/// returns. The full list also adds DocImageLink's DatabaseName, so FROM becomes
		/// CompleteContactView left-joined to DocImageLink on ContactID.
		/// </summary>
		private static void setFieldsForCompleteContactView(ArrayList aoFields, bool bIDsOnly)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ContactID", "CompleteContactView", false));
			
			if (bIDsOnly)
			{
				return;
			}
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PrefixId", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "FirstName", "CompleteContactView", false));			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "MiddleName", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "LastName", "CompleteContactView", false));            
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "SuffixId", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "DisplayName", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "TitleId", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "Company", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "AddressID", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID1", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID2", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID3", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID4", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "PhoneID5", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "EmailID", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "UrlID", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ProjectNameId", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ClientNameId", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "MeetingPointId", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ContactTypeId", "CompleteContactView", false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "DateCreated", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "DateModified", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "Deleted", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "Other", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "UserID", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "IsPublic", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "ColumnComments", "CompleteContactView", false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "Favorite", "CompleteContactView", false));
		
			// Image table.
			aoFields.Add(getFieldDescriptor(enumObjectTypes.Contact, "DatabaseName", "DocImageLink", false));
		}
        
		#endregion


		/// <summary>
		/// On their own, these fields give a single-table FROM FinancialDocLineItem. Combined with
		/// FinancialDoc or FinancialContainer fields, they are inner-joined through FinancialDoc.
		/// </summary>
		private static void setFieldsForFinancialDocLineItem	(ArrayList	aoFields, bool bIDsOnly)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "LineItemId",			"FinancialDocLineItem",	false));

			if (bIDsOnly)
			{
				return;
			}

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "FinancialDocId",		"FinancialDocLineItem",	false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "Deleted",				"FinancialDocLineItem",	false));			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "TotalAmount",			"FinancialDocLineItem",	false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "VendorNameId",			"FinancialDocLineItem",	true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "ExpenseCategoryId",		"FinancialDocLineItem",	true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "ClientNameId",			"FinancialDocLineItem",	true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "ProjectNameId",			"FinancialDocLineItem",	true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "TaxScheduleId",			"FinancialDocLineItem",	false));			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "TransactionId",			"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "Personal",				"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "Reimbursable",			"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "Billable",				"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "PaidByCo",				"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "Taxable",				"FinancialDocLineItem",	false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "DateCreated",			"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "DateModified",			"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "ColumnComments",		"FinancialDocLineItem",	false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "SplitId",				"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "VisibleSplitId",		"FinancialDocLineItem",	false));
			
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "SalesTax",				"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "GST",					"FinancialDocLineItem",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "PST",					"FinancialDocLineItem",	false));
		}

		/// <summary>
		/// Unlike the other helpers, each descriptor here gets its own constructor arguments
		/// instead of getFieldDescriptor's fixed ones, and most carry a ccID as the final argument.
		/// If financial or contact tables are also marked in the same query, an earlier branch of
		/// getSQLFromClause is taken and this view is not written to FROM.
		/// </summary>
		private static void setFieldsForFinancialDocTaxView		(ArrayList aoFields, bool bIDsOnly)
		{
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 86, "LineItemId", "FinancialDocTaxView", "", true, 10, 0, 7, true, 0, null, null, 50, 1, true, true, false, new ccID("62")));

			if (bIDsOnly)
			{
				return;
			}

			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 85, "FinancialDocId", "FinancialDocTaxView", "", true, 10, 0, 7, true, 0, null, null, 50, 1, true, true, false, new ccID("61")));
			
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 1, "Deleted", "FinancialDocTaxView", "", true, 10, 0, 7, true, 0, null, null, 50, 1, true, true, false, null));
			
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 35, "DocDate", "FinancialDocTaxView", "", true, 10, 0, 5, true, 0, null, null, 50, 1, true, true, false, new ccID("12")));
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 34, "TotalAmount", "FinancialDocTaxView", "", true, 10, 0, 3, true, 0, null, null, 50, 1, true, true, false, new ccID("3")));
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 159, "SalesTax", "FinancialDocTaxView", "", true, 10, 0, 3, true, 0, null, null, 50, 1, true, true, false, new ccID("94")));
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 160, "GST", "FinancialDocTaxView", "", true, 10, 0, 3, true, 0, null, null, 50, 1, true, true, false, new ccID("95")));
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 161, "PST", "FinancialDocTaxView", "", true, 10, 0, 3, true, 0, null, null, 50, 1, true, true, false, new ccID("96")));

			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 32, "VendorNameId", "FinancialDocTaxView", "", true, 50, 0, 4, true, 0, null, null, 50, 1, true, true, true, new ccID("52")));
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 1, "VendorAddress", "FinancialDocTaxView", "", true, 350, 0, 1, true, 0, null, null, 50, 1, true, true, false, null));			
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 33, "ExpenseCategoryId", "FinancialDocTaxView", "", true, 50, 0, 4, true, 0, null, null, 50, 1, true, true, true, new ccID("20")));
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 172, "TaxScheduleId", "FinancialDocTaxView", "", true, 50, 0, 4, true, 0, null, null, 50, 1, true, true, true, new ccID("101")));
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 1, "CareProviderId", "FinancialDocTaxView", "", true, 12, 0, 1, true, 0, null, null, 50, 1, true, true, false, null));
			aoFields.Add(new ccGridDescriptor(enumObjectTypes.ReceiptDescriptor, null, 1, "Cost", "FinancialDocTaxView", "", true, 10, 0, 3, true, 0, null, null, 50, 1, true, true, false, null));
		}

		/// <summary>
		/// The full list includes DocImageLink's DatabaseName, which makes FinancialDoc queries
		/// left-join the image table through the EndsWith check in getSQLFromClause.
		/// </summary>
		private static void setFieldsForFinancialDoc			(ArrayList	aoFields, bool bIDsOnly)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "FinancialDocId",		"FinancialDoc",		false));

			if (bIDsOnly)
			{
				return;
			}

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "FinancialContainerId",	"FinancialDoc",		false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "UserId",				"FinancialDoc",		false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "Deleted",				"FinancialDoc",		false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "DocDate",				"FinancialDoc",		false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "PaymentTypeId",			"FinancialDoc",		true));            

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "DateCreated",			"FinancialDoc",		false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "DateModified",			"FinancialDoc",		false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ReceiptDescriptor, "DatabaseName",			"DocImageLink",		false));
		}

		/// <summary>
		/// Adds no image field, so the container joins to FinancialDoc only when other tables in
		/// the same query need it.
		/// </summary>
		private static void setFieldsForFinancialContainer		(ArrayList	aoFields, bool bIDsOnly)
		{
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "FinancialContainerId",	"FinancialContainer",	false));

			if (bIDsOnly)
			{
				return;
			}

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "UserId",				"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "UserProfileId",		"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "Deleted",				"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "ProjectNameId",		"FinancialContainer",	true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "ClientNameId",		"FinancialContainer",	true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "LocationNameId",		"FinancialContainer",	true));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "PurposeNameId",		"FinancialContainer",	true));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "StartPeriod",			"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "EndPeriod",			"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "DateSubmitted",		"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "ERName",				"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "LastTimeViewed",		"FinancialContainer",	false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "DateCreated",			"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "DateModified",		"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "ColumnComments",		"FinancialContainer",	false));

			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "CabinetNameId",		"FinancialContainer",	false));
			aoFields.Add(getFieldDescriptor(enumObjectTypes.ExpenseReportDescriptor, "DrawerNameId",		"FinancialContainer",	false));
		}
		
		#endregion

		#endregion
	}
}
