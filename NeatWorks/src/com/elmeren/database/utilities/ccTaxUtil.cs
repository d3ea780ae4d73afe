/*
 * Caches tax schedule and tax form lookup data and serves lookups by schedule, form and year. The
 * constructor fills four hashtables from four stored procedures; the two yearly tables use keys of
 * the form "id:year". Yearly lookups walk back from the requested year to the newest stored year.
 * Quick-tip text has receipt-grid column names and tokens substituted once, at load time. Static
 * members lazily load a shared TaxDataSet (from disk first, then the database), keep one reusable
 * TXF export command that is filled and passed to TurboTaxExportFile, and build small XML
 * fragments from ID lists.
 */
using System;
using System.Data;
using System.Collections;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.gui.forms;
using System.Collections.Generic;
using MiraTro.Components.Database;
using System.Windows.Forms;
using PeltaBex.SynoNix.TaxUpdate;
using com.elmeren.database.sql;
using com.elmeren.reporting;


namespace com.elmeren.database.utilities
{
	internal class ccTaxUtil : ITaxUtil
	{

		/// <summary>
		/// Maps an int form ID to TaxFormInfo. It must hold an entry for NO_FORM_ID, because
		/// GetTaxForm falls back to that key.
		/// </summary>
		private readonly Hashtable htTaxFormInfo = new Hashtable();
		/// <summary>
		/// Maps "formId:year" to TaxFormYearlyInfo; for example form 7 in 2010 is stored under
		/// "7:2010".
		/// </summary>
		private readonly Hashtable taxFormYearlyInfoHashtable = new Hashtable();
		/// <summary>
		/// Maps an int schedule ID to TaxScheduleInfo; GetTaxForm uses it to find a schedule's
		/// form.
		/// </summary>
		private readonly Hashtable htTaxScheduleInfo = new Hashtable();
		/// <summary>
		/// Maps "scheduleId:year" to TaxScheduleYearlyInfo whose quick tip has already been
		/// substituted.
		/// </summary>
		private readonly Hashtable htTaxScheduleYearlyInfo = new Hashtable();

		private const string cabinet_name_id_list_parm_name = "@cabinet_name_id_list";
		private const string end_date_parm_name = "@end_date";
		private const string start_date_parm_name = "@start_date";
		private const string tax_schedule_id_list_parm_name = "@tax_schedule_id_list";
		/// <summary>
		/// Form key used when a schedule is unknown; GetDefaultTaxFormYearlyInfo gives it year 0
		/// and an empty link.
		/// </summary>
		public const int NO_FORM_ID = 0;
		public const int CANADIAN_TAX_FORM_ID = 15;
		
		/// <summary>
		/// Static, so every instance shares it; it stays cached after the first successful load.
		/// </summary>
		private static TaxDataSet _taxDataSet = null;
		private static NeatCommand txfExportSP;

		public static TaxDataSet TaxDataSet
		{
			get
			{
				if(_taxDataSet == null)
				{
					TaxDataDiskAccess taxDataDiskAccess = new TaxDataDiskAccess(new TaxDataSetXmlParser());
					_taxDataSet = taxDataDiskAccess.Read();
					// When the disk copy reports NoVersion, the database copy is read instead. If
					// the database copy does have a version, the cache is reset to null before
					// throwing, so the next access tries the whole load again.
					if(_taxDataSet.Version == TaxDataFileInfo.NoVersion)
					{
						TaxDataDbAccess dbTaxDataAccess = new TaxDataDbAccess();
						_taxDataSet = dbTaxDataAccess.Read();
						if(_taxDataSet.Version != TaxDataFileInfo.NoVersion)
						{
							_taxDataSet = null;
							throw new Exception("The tax data in the database is up to date but the tax data on disk containing historical name information could not be found.");
						}
					}
				}
				return _taxDataSet;
			}
		}

		//used for Quicktips and Line Info
		public struct TaxScheduleYearlyInfo
		{
			public int iScheduleId;
			public int iYear;
			public string sQuickTip;
			public string sLine;
		}
		public struct TaxScheduleInfo{
			public int iScheduleId;
			public int iFormId;
			public int iTXFCategoryId;
			public int iTXFRecordFormatId;
		}

		public struct TaxFormYearlyInfo
		{
			public int FormId;
			public int Year;
			public string InstructionsLink;
		}

		//used for form info (such as form name) and missing data link
		public struct TaxFormInfo
		{
			public int iFormId;
			public string sFormName;
			public string sFormDescription;
		}


		public ccTaxUtil(){
			Load();
		}

		/// <summary>
		/// Built once, on first access, with its four parameters declared but no values.
		/// PopulateTXFExportSPParms sets the values by name before each export. The command keeps
		/// the connection returned at that first access.
		/// </summary>
		public static NeatCommand TXFExportSP
		{
			get
			{
				if(txfExportSP == null)
				{
					txfExportSP = new NeatCommand("DBPSP_SelectTXFRecordsForExport",DBConnection.GetConnection());
					txfExportSP.Parameters.Add(new Parameter(tax_schedule_id_list_parm_name,SqlDbType.VarChar,8000));
					txfExportSP.Parameters.Add(new Parameter(cabinet_name_id_list_parm_name,SqlDbType.VarChar,8000));
					txfExportSP.Parameters.Add(new Parameter(start_date_parm_name,SqlDbType.DateTime));
					txfExportSP.Parameters.Add(new Parameter(end_date_parm_name,SqlDbType.DateTime));
				}
				return txfExportSP;
			}
		}

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so duplicate IDs (or duplicate id/year pairs)
		/// from any of these procedures make the constructor throw. The casts in each loader also
		/// need non-null column values.
		/// </summary>
		private void Load(){
			LoadTaxScheduleInfo();
			LoadTaxScheduleYearlyInfo();
			LoadTaxForms();
			LoadTaxFormYearlyInfo();
		}
		private void LoadTaxFormYearlyInfo()
		{
			NeatCommand spGetTaxFormYearlyInfo = new NeatCommand("DBPSP_GetTaxFormYearlyInfo", DBConnection.GetConnection());
			using(IDataReader reader = spGetTaxFormYearlyInfo.ExecuteReader())
			{
				while(reader.Read())
				{
					object [] currentRow = new object[reader.FieldCount];
					reader.GetValues(currentRow);
					TaxFormYearlyInfo formYearlyInfo;
					formYearlyInfo.FormId = (int) currentRow[0];
					formYearlyInfo.Year = (int) currentRow[1];
					// Column 2 of this result set is not read; the link comes from column 3.
					formYearlyInfo.InstructionsLink = (string) currentRow[3];
					this.taxFormYearlyInfoHashtable.Add(formYearlyInfo.FormId + ":" + formYearlyInfo.Year, formYearlyInfo);
					
				}
			}
		}
		private void LoadTaxForms()
		{
			NeatCommand spGetTaxFormInfo = new NeatCommand("DBPSP_GetTaxForms",DBConnection.GetConnection());
			using(IDataReader reader = spGetTaxFormInfo.ExecuteReader())
			{
				while(reader.Read())
				{
					object [] currentRow = new object[reader.FieldCount];
					reader.GetValues(currentRow);
					TaxFormInfo taxFormInfo;
					taxFormInfo.iFormId = (int) currentRow[0];
					taxFormInfo.sFormName = (string) currentRow[1];
					taxFormInfo.sFormDescription = (string) currentRow[2];
					this.htTaxFormInfo.Add(taxFormInfo.iFormId, taxFormInfo);					
				}
			}
		}
		/// <summary>
		/// The name the receipts grid shows for the field; the given name while the grid columns
		/// are not loaded yet (the first login sets up the tax categories before they are).
		/// </summary>
		private static string ReceiptColumnName(string sFieldName, string sDefaultName)
		{
			// Example: with no descriptor manager loaded, the {{VENDOR}} placeholder becomes
			// "Vendor". Once the grid is loaded it becomes the display name of the VendorNameId
			// field.
			ccGridDescriptorManager oManager = ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager);
			ccGridDescriptor oDescriptor = oManager == null ? null : oManager.GetDescriptor(sFieldName);
			return oDescriptor == null || oDescriptor.DisplayName == null ? sDefaultName : oDescriptor.DisplayName;
		}

		private void LoadTaxScheduleYearlyInfo(){
			NeatCommand spGetTaxScheduleYearlyInfo = new NeatCommand("DBPSP_GetTaxScheduleYearlyInfo",DBConnection.GetConnection());
			using(IDataReader reader = spGetTaxScheduleYearlyInfo.ExecuteReader())
			{
				while(reader.Read())
				{
					object [] currentRow = new object[reader.FieldCount];
					reader.GetValues(currentRow);
					TaxScheduleYearlyInfo taxScheduleYearlyInfo;
					taxScheduleYearlyInfo.iScheduleId = (int) currentRow[0];
					taxScheduleYearlyInfo.iYear = (int) currentRow[1];
					string temp = (string)currentRow[2];
// The column names are substituted before DeTokenize runs, so the inserted names go through
// DeTokenize together with the rest of the text.
temp = temp.Replace("{{EXPENSECATEGORY}}", ReceiptColumnName(enumObjectTypes.ExpenseCategoryId.ToString(), "Category"));
					temp = temp.Replace("{{VENDOR}}", ReceiptColumnName(enumObjectTypes.VendorNameId.ToString(), "Vendor"));
					temp = temp.Replace("{{DATE}}", ReceiptColumnName("DocDate", "Date"));
					temp = temp.Replace("{{AMOUNT}}", ReceiptColumnName("TotalAmount", "Amount"));
					temp = ccTokenManager.DeTokenize(temp);
					taxScheduleYearlyInfo.sQuickTip = temp;
					taxScheduleYearlyInfo.sLine = (string) currentRow[3];
					this.htTaxScheduleYearlyInfo.Add(taxScheduleYearlyInfo.iScheduleId + ":" + taxScheduleYearlyInfo.iYear, taxScheduleYearlyInfo);					
				}
			}
		}
		private void LoadTaxScheduleInfo(){
			NeatCommand spGetTaxScheduleInfo = new NeatCommand("DBPSP_GetTaxScheduleInfo",DBConnection.GetConnection());
			using(IDataReader reader = spGetTaxScheduleInfo.ExecuteReader())
			{
				while(reader.Read())
				{
					object [] currentRow = new object[reader.FieldCount];
					reader.GetValues(currentRow);
					TaxScheduleInfo taxScheduleInfo;
					taxScheduleInfo.iScheduleId = (int) currentRow[0];
					taxScheduleInfo.iFormId = (int) currentRow[1];
					taxScheduleInfo.iTXFCategoryId = (int) currentRow[2];
					taxScheduleInfo.iTXFRecordFormatId = (int) currentRow[3];
					this.htTaxScheduleInfo.Add(taxScheduleInfo.iScheduleId, taxScheduleInfo);
				}
			}
		}

		/// <summary>
		/// An unknown schedule returns the NO_FORM_ID entry. A known schedule whose form ID is
		/// missing from htTaxFormInfo fails, because null cannot be unboxed to the struct.
		/// </summary>
		public ccTaxUtil.TaxFormInfo GetTaxForm(int iScheduleId)
		{
			if(htTaxScheduleInfo.ContainsKey(iScheduleId))
			{
				int iFormId = (((TaxScheduleInfo)htTaxScheduleInfo[iScheduleId]).iFormId);
				return (TaxFormInfo)htTaxFormInfo[iFormId];
			}
			return (TaxFormInfo)htTaxFormInfo[NO_FORM_ID];
		}


		public ccTaxUtil.TaxScheduleYearlyInfo GetTaxScheduleYearlyInfo(int iScheduleId, int iYear)
		{
			// These -1 IDs and fixed messages are what the caller gets when no year matches.
			TaxScheduleYearlyInfo taxScheduleYearlyInfo;
			taxScheduleYearlyInfo.iScheduleId = -1;
			taxScheduleYearlyInfo.iYear = -1;			

			taxScheduleYearlyInfo.sLine = "No line information for the selected year is available.";
			taxScheduleYearlyInfo.sQuickTip = "No quick tip for the selected year is available.";
			// The non-deductible schedule always looks up the current year, whatever year is asked
			// for.
			if (iScheduleId == acTaxReportDefinitions.iNON_DEDUCTIBLE_ID) iYear = System.DateTime.Now.Year;
			// Searches from the requested year down to 2005, and the first year found wins.
			// Example: asking for 2012 when only 2010 exists returns the 2010 entry, with "[Tip
			// content current as of 2010]" added before the tip. A request for 2004 or earlier
			// returns the defaults.
			for(int i=iYear;i>2004;i--)
			{
				if(htTaxScheduleYearlyInfo.ContainsKey(iScheduleId + ":" + i))
				{
					taxScheduleYearlyInfo = (TaxScheduleYearlyInfo)htTaxScheduleYearlyInfo[iScheduleId + ":" + i];
					if (iYear > i && iScheduleId != acTaxReportDefinitions.iNON_DEDUCTIBLE_ID){
						// Unboxing copied the struct, so adding this prefix does not change the
						// cached entry.
						taxScheduleYearlyInfo.sQuickTip = "[Tip content current as of " + i.ToString() + "]" + Environment.NewLine + taxScheduleYearlyInfo.sQuickTip;
					}
					break;
				}
			}

			return taxScheduleYearlyInfo;
		}

		public TaxFormYearlyInfo GetTaxFormYearlyInfo(int formId, int taxFormYear)
		{
			// Searches from the requested year down to 2007. If no year matches, a default is
			// built for the requested year itself.
			for(int i=taxFormYear;i>2006;i--)
			{
				if(this.taxFormYearlyInfoHashtable.ContainsKey(formId + ":" + i))
				{
					return (TaxFormYearlyInfo)this.taxFormYearlyInfoHashtable[formId + ":" + i];
				}
			}
			return ccTaxUtil.GetDefaultTaxFormYearlyInfo(formId, taxFormYear);
		}

		/// <summary>
		/// NO_FORM_ID gets year 0 and an empty link. CANADIAN_TAX_FORM_ID and every other form get
		/// the requested year and a fixed instructions link, one for the Canadian form and one
		/// shared by all the rest.
		/// </summary>
		private static TaxFormYearlyInfo GetDefaultTaxFormYearlyInfo(int formId, int year)
		{
			TaxFormYearlyInfo defaultTaxFormYearlyInfo = new TaxFormYearlyInfo();
			if(formId == ccTaxUtil.NO_FORM_ID)
			{
				defaultTaxFormYearlyInfo.FormId = ccTaxUtil.NO_FORM_ID;
				defaultTaxFormYearlyInfo.Year = 0;
				defaultTaxFormYearlyInfo.InstructionsLink = "";

			}
			else if(formId == CANADIAN_TAX_FORM_ID)
			{
				defaultTaxFormYearlyInfo.FormId = formId;
				defaultTaxFormYearlyInfo.Year = year;
				defaultTaxFormYearlyInfo.InstructionsLink = "http://www.cra-arc.gc.ca/formspubs/t1gnrl/llyrs-eng.html";
			}
			else
			{
				defaultTaxFormYearlyInfo.FormId = formId;
				defaultTaxFormYearlyInfo.Year = year;
				defaultTaxFormYearlyInfo.InstructionsLink = "http://www.irs.gov/formspubs/article/0,,id=98339,00.html";
			}
			return defaultTaxFormYearlyInfo;
		}


        /// <summary>
        /// Sets up the tax categories for the given user, passing the country as its int value.
        /// </summary>
        public void InitializeTaxCategories(ccID oUserID, TaxCategoryCountry country)
        {
            NeatCommand spInitializeUserTaxCategories = new NeatCommand("DBPSP_InitializeUserTaxCategories", DBConnection.GetConnection());
            spInitializeUserTaxCategories.Parameters.Add("@UserId", System.Data.SqlDbType.UniqueIdentifier).Value = oUserID.ToGuid();
            spInitializeUserTaxCategories.Parameters.Add("@Country", System.Data.SqlDbType.Int).Value = (int)country;
            spInitializeUserTaxCategories.ExecuteNonQuery();
        }



		/// <summary>
		/// Counts the documents that match the criteria. First it rekeys each criterion to the
		/// matching DigitalDoc field descriptor, or failing that to the matching
		/// DigitalDocContainer one. It then builds a SELECT from the source headers and counts the
		/// rows by reading them all.
		/// </summary>
		public int GetTaxDocumentCount(ccMultiValueHashTable oCriteria)
		{
			int iTaxDocumentCount = 0;

			ArrayList aoGridHeaders = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.DigitalDoc,false);
			ArrayList aoGridSourceHeaders = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.DigitalDoc,true);
			ArrayList aoSourceContainerHeaders = ccSQLFactory.getListOfFieldsToSelect(ccSQLFactory.enumTables.DigitalDocContainer,false);

			// The keys are copied first, because the loop removes and re-adds criteria entries
			// while it runs.
			ArrayList oList = new ArrayList(oCriteria.Keys);
			foreach(ccGridDescriptor gridDescriptor in oList)
			{
				bool findSearchOnInDocs = FindMatchingGridDescriptor(ref oCriteria, aoGridHeaders, gridDescriptor);

				// The container fields are searched only when no DigitalDoc field has the same
				// name. A descriptor that matches neither set stays as it is.
				if(!findSearchOnInDocs)
				{
					FindMatchingGridDescriptor(ref oCriteria, aoSourceContainerHeaders, gridDescriptor);
				}	
			}

			string szSQL = ccSQLFactory.getSQLSelectStatement(aoGridSourceHeaders,oCriteria,new ArrayList(),true,false);
			NeatCommand spGetDocCount = new NeatCommand(szSQL, DBConnection.GetConnection());
			using(IDataReader idrGetDocCount = spGetDocCount.ExecuteReader())
			{
				while(idrGetDocCount.Read())
				{
					iTaxDocumentCount++;
				}
				idrGetDocCount.Close();
			}	
			return iTaxDocumentCount;
		}

		/// <summary>
		/// Matches on FieldName only, and the first match wins. Every condition under the old key
		/// is moved to the matching descriptor and its Descriptor is repointed to it. Returns true
		/// on a name match even when there were no conditions to move.
		/// </summary>
		private static bool FindMatchingGridDescriptor(ref ccMultiValueHashTable oCriteria, ArrayList aoFieldsToSelect, ccGridDescriptor oDescriptor)
		{
			foreach(ccGridDescriptor fieldToSelect in aoFieldsToSelect)
				{
					if(oDescriptor.FieldName.Equals(fieldToSelect.FieldName))
					{
						ccGridDescriptor replacementGridDescriptor = fieldToSelect;
						ArrayList originalSearchConditions = (oCriteria[oDescriptor] as ArrayList);
						if(originalSearchConditions != null)
						{
							oCriteria.Remove(oDescriptor);
							foreach(ccSearchConditionCriteria originalSearchConditionCriteria in originalSearchConditions)
							{
								originalSearchConditionCriteria.Descriptor = replacementGridDescriptor;
								oCriteria.Add(replacementGridDescriptor,originalSearchConditionCriteria);
							}
						}
						return true;
					}
				}
			return false;
		}

		/// <summary>
		/// Looks up the parameters by the names TXFExportSP registers, so the command passed in
		/// must use those same four names.
		/// </summary>
		public static void PopulateTXFExportSPParms(NeatCommand command, List<int> taxScheduleIds, List<int> cabinetNameIds,DateTime start_date_parm_value,DateTime end_date_parm_value)
		{
			Parameter tempParm = command.Parameters[tax_schedule_id_list_parm_name];
			tempParm.Value = taxScheduleIds;
			
			tempParm = command.Parameters[cabinet_name_id_list_parm_name];
			tempParm.Value = cabinetNameIds;
			
			tempParm = command.Parameters[start_date_parm_name];
			tempParm.Value = start_date_parm_value;
			
			tempParm = command.Parameters[end_date_parm_name];
			tempParm.Value = end_date_parm_value;
		}

		/// <summary>
		/// Writes the start tag, then one formatted element per value, each followed by a newline,
		/// then the end tag. Example: {"3","8"} with the Reports tags gives &lt;Reports&gt;,
		/// &lt;Report TaxScheduleId="3"/&gt;, &lt;Report TaxScheduleId="8"/&gt; and
		/// &lt;/Reports&gt;, one per line. An empty list gives just the start line and the end tag.
		/// </summary>
		private static string CreateXmlSlug(string xml_section_start, string xml_section_end, string xml_element, IEnumerable<string> element_attribute_list)
		{
			System.Text.StringBuilder slug_builder = new System.Text.StringBuilder();
			slug_builder.Append(xml_section_start + System.Environment.NewLine);
			foreach(string element_attribute in element_attribute_list)
			{
				slug_builder.Append(string.Format(xml_element, element_attribute) + System.Environment.NewLine);
			}
			slug_builder.Append(xml_section_end);
			return slug_builder.ToString();
        }
		public static string CreateReportsXmlSlug(string[] tax_schedule_id_list)
		{
			return CreateXmlSlug(
				"<Reports>",
				"</Reports>",
				" <Report TaxScheduleId=\"{0}\"/>",
				tax_schedule_id_list);
        }
		public static string CreateFoldersXmlSlug(string[] tax_schedule_id_list)
		{
			return CreateXmlSlug(
				"<Folders>",
				"</Folders>",
				" <Folder CabinetNameId=\"{0}\"/>",
				tax_schedule_id_list);
        }
		public static bool CreateTXFExport(List<int> taxScheduleIds,List<int> cabinetNameIds, DateTime start_time, DateTime end_time,string output_file_name,out int records_processed,out int records_not_processed)
		{
			// truncate the milliseconds before the dates are passed to the stored procedure
			String temp = start_time.ToString();
			// The ToString/Parse round trip uses the current culture in both directions.
			start_time = DateTime.Parse(temp);
			temp = end_time.ToString();
			end_time = DateTime.Parse(temp);

			PopulateTXFExportSPParms(TXFExportSP,taxScheduleIds,cabinetNameIds,start_time,end_time);
			NeatDataAdapter adapter = new NeatDataAdapter(TXFExportSP);
			DataTable records_table = new DataTable();
			// The records are loaded into memory in full before the file is written.
			adapter.Fill(records_table);

			// The file is stamped with the application's product name and the current time. The
			// record counts come from Export, and the method returns true whenever no exception is
			// thrown.
			TurboTaxExportFile ttef = new TurboTaxExportFile(Application.ProductName,System.DateTime.Now,records_table);
			ttef.Export(output_file_name,out records_processed,out records_not_processed);
			return true;
		}

        ///////////////////////////////
        // Tax Reports
        ///////////////////////////////
        public static bool TaxReportIsForSalesTaxSummary(int id)
        {
            // True only for the sales tax, GST and PST report IDs.
            if (id == acTaxReportDefinitions.iSALES_TAX
                || id == acTaxReportDefinitions.iGST
                || id == acTaxReportDefinitions.iPST)
            {
                return true;
            }

            return false;
        }



	}
}
