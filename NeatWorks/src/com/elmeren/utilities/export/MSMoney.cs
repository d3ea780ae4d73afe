/*
 * Builds an OFX statement as text, in SGML form with header version 102, from receipt mapping
 * records. The caller sets Currency, AccountNumber and AccountType, then calls ExportData, which
 * first has CheckVariables split the records into exportable and rejected sets. It then writes the
 * header, the account block, one STMTTRN per exportable record and the closing tags into strData.
 * Rejection messages build up in allErrors, readable through GetLastErrors. The map dataset loaded
 * in the constructor supplies a maxLength per field name to IsTooLong; CheckVariables puts a
 * primary key on its first table only for the length of its own run.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Runtime.InteropServices;		// DllImport

using com.elmeren;
using com.elmeren.state;

namespace com.elmeren.utilities.export
{
	internal class MSMoney : FinancialSoftwareFieldMapper
	{
		#region Instance Data
		/// <summary>
		/// Loaded from OFX.xml; its first table has expName and maxLength columns, looked up by
		/// field name in IsTooLong.
		/// </summary>
		private DataSet ofxMapDataSet;

		/// <summary>
		/// Only the first three characters are written, so a value shorter than three characters
		/// makes ExportData throw.
		/// </summary>
		private string currency = "";
		/// <summary>
		/// Must equal one of the AccountTypes strings exactly, because the switches in ExportData
		/// match on these literals; any other value matches no case and writes no statement-type
		/// tags.
		/// </summary>
		private string accType = "";
		private string accNumber = "";
		/// <summary>
		/// Rejection messages from the latest ExportData call, one block per rejected record.
		/// </summary>
		private string allErrors = "";

		#endregion Instance Data
		#region Constructors

		public MSMoney()
		{
			ofxMapDataSet = MDataSet("OFX.xml");
		}
		#endregion Constructors

		/// <summary>
		/// These strings are the exact case labels used by the accType switches in ExportData.
		/// </summary>
		public string[] AccountTypes() {
			return new string[]{"Checking", "Savings", "Credit Card"};
		}
		public string[] Currencys() {
			return new string[]{"USD - US Dollar"};
		}
		public string Currency{
			set{
				currency = value;
			}
		}
		public string AccountNumber{
			set{
				accNumber = value;
			}
		}
		public string AccountType{
			set{
				accType = value;
			}
		}
		
		#region FinancialSoftwareFieldMapper
		/// <param name="strData">send back the data</param>
		public ccFinancialSoftwareExportMappingXMLInfo ExportData(ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfo, ref StringBuilder strData) {


			// Reset here so GetLastErrors reports only this call's rejections.
			this.allErrors = "";

			ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfoToBeExported = new ccFinancialSoftwareExportMappingXMLInfo();
			ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfoWithErrors = new ccFinancialSoftwareExportMappingXMLInfo();
			CheckVariables(oMappingXMLInfo, ref oMappingXMLInfoToBeExported, ref oMappingXMLInfoWithErrors);

			// With no exportable records, strData is left untouched and only the rejected set is
			// returned.
			if (oMappingXMLInfoToBeExported.ElRecMappings.Count > 0)
			{
				//Write the header portion
				strData.Append(
				@"OFXHEADER:100
                        DATA:OFXSGML
                        VERSION:102
                        SECURITY:NONE
                        ENCODING:USASCII
                        CHARSET:1252
                        COMPRESSION:NONE
                        OLDFILEUID:NONE
                        NEWFILEUID:NONE

                        <OFX>
	                        <SIGNONMSGSRSV1>
		                        <SONRS>
			                        <STATUS>
				                        <CODE>0
				                        <SEVERITY>INFO
			                        </STATUS>
			                        <DTSERVER>");
				DateTime timeStart = System.DateTime.Now;

				// Server time is written as yyyyMMddHHmmss followed by the fixed suffix
				// ".000[0:GMT]".
				strData.Append(timeStart.ToString("yyyy") + timeStart.ToString("MM") + timeStart.ToString("dd") + timeStart.ToString("HH") + timeStart.ToString("mm") +timeStart.ToString("ss")  + ".000[0:GMT]");
				strData.Append("\r\n");
			
				strData.Append(@"<LANGUAGE>ENG
			            <INTU.BID>3000
		            </SONRS>
	            </SIGNONMSGSRSV1>");
				strData.Append("\r\n");							
				// Checking and Savings use the bank statement aggregates, Credit Card uses the
				// credit-card ones; the opening and closing switches further down must stay
				// paired.
				switch (accType){
					case "Checking":
					case "Savings":
						strData.Append(@"<BANKMSGSRSV1>
						                    <STMTTRNRS>");
						break;
					case "Credit Card":
						strData.Append(@"<CREDITCARDMSGSRSV1>
				                            <CCSTMTTRNRS>");
						break;
				}
				strData.Append("\r\n");
				strData.Append(@"<TRNUID>0
				                     <STATUS>
				                     <CODE>0
					                      <SEVERITY>INFO
					                      </STATUS>");
				strData.Append("\r\n");
				switch (accType){
					case "Checking":
					case "Savings":
						strData.Append(@"<STMTRS>");
						break;
					case "Credit Card":
						strData.Append(@"<CCSTMTRS>");
						break;
				}				

				strData.Append("\r\n");
				strData.Append(@"<CURDEF>");
				// For example, "USD - US Dollar" gives "USD".
				strData.Append(currency.Substring(0,3));
				
				switch (accType){
					case "Checking":
					case "Savings":
						strData.Append(@"<BANKACCTFROM>
                                            <BANKID>00000001");
						break;
					case "Credit Card":
						strData.Append(@"<CCACCTFROM>");
						break;
				}
				strData.Append("\r\n");
				strData.Append(@"<ACCTID>");
				strData.Append(accNumber);
				strData.Append("\r\n");
				// Only bank accounts get an ACCTTYPE and a BANKID; the credit-card block carries
				// just the ACCTID.
				switch (accType){
					case "Checking":
						strData.Append(@"<ACCTTYPE>CHECKING");
						strData.Append("\r\n");
						strData.Append(@"</BANKACCTFROM>");
						break;
					case "Savings":
						strData.Append(@"<ACCTTYPE>SAVINGS");
						strData.Append("\r\n");
						strData.Append(@"</BANKACCTFROM>");
						break;
					case "Credit Card":
						strData.Append(@"</CCACCTFROM>");
						break;
				}
				strData.Append("\r\n");
				strData.Append(@"<BANKTRANLIST>");
				strData.Append("\r\n");
				
				strData.Append(@"<DTSTART>");
				// DTSTART and DTEND cover the whole current day, from 000000.000 to 235959.999.
				strData.Append(timeStart.ToString("yyyy") + timeStart.ToString("MM") + timeStart.ToString("dd")  + "000000.000[0:GMT]");
				strData.Append("\r\n");
				strData.Append(@"<DTEND>");
				strData.Append(timeStart.ToString("yyyy") + timeStart.ToString("MM") + timeStart.ToString("dd") + "235959.999[0:GMT]");
				strData.Append("\r\n");

				for (int i = 0; i < oMappingXMLInfoToBeExported.ElRecMappings.Count; i++)
				{
					ccElRecMap oElRecMap = oMappingXMLInfoToBeExported.ElRecMappings[i];
					// Every transaction is marked DEBIT, and the amount is negated below to match.
					strData.Append(@"<STMTTRN>
								<TRNTYPE>DEBIT");
					strData.Append("\r\n");
					
					string date = string.Empty;
					string trnamt = string.Empty;
					string name = string.Empty;
					string memo = string.Empty;

					ccExportManager sanitize = new ccExportManager();
					for (int j = 0; j < oElRecMap.ValueMapList.Count; j++)
					{
						ccValueMap oValueMap = oElRecMap.ValueMapList[j] as ccValueMap;
						// Values without an export mapping are not part of the OFX output.
						if(oValueMap.ExportMap != null)
						{
							switch (oValueMap.ExportMap)
							{
								case "OFXDateFieldID":										
									try
									{
										// A date that fails to parse is skipped silently, leaving
										// date empty so only a blank line is written where
										// DTPOSTED would go.
										DateTime timeCurrent = System.DateTime.Parse(oValueMap.Value.ToString());
										date = "<DTPOSTED>" + timeCurrent.ToString("yyyy") + timeCurrent.ToString("MM") + timeCurrent.ToString("dd") + "120000.000[0:GMT]";
									}
									catch (Exception)
									{
									}
									break;
								case "OFXAmountFieldID":
									// The amount is negated and formatted with two decimals, e.g.
									// 12.5 becomes "-12.50" and 0.5 becomes "-0.50".
									decimal decimalValue = decimal.Parse(oValueMap.Value.ToString()) * new decimal(-1);
									trnamt = "<TRNAMT>" + decimalValue.ToString("#0.00");
									break;
								case "OFXNameFieldID":
									name = "<NAME>" + sanitize.sanitizeOFXValue(oValueMap.Value);
									break;
								case "OFXMemoFieldID":
									memo = "<MEMO>" + sanitize.sanitizeOFXValue(oValueMap.Value);
									break;

							}
						}
					}

					strData.Append(date);
					strData.Append("\r\n");
					strData.Append(trnamt);
					strData.Append("\r\n");
					// FITID joins today's date, a random number from 0 to 999 and the record
					// index, e.g. random 42 at index 3 gives the date followed by "423".
					strData.Append("<FITID>" + DateTime.Now.ToString("yyyy") + DateTime.Now.ToString("MM") + DateTime.Now.ToString("dd") + (new Random()).Next(1000).ToString() + i.ToString());										
					strData.Append("\r\n");
					strData.Append(name);
					strData.Append("\r\n");
					// Name is always written, even as an empty line, but memo only when the record
					// mapped one.
					if(memo != string.Empty)
					{
						strData.Append(memo);
						strData.Append("\r\n");
					}
					strData.Append(@"</STMTTRN>");
					strData.Append("\r\n");
				}

				strData.Append(@"</BANKTRANLIST>");
				strData.Append("\r\n");
				strData.Append(@"<LEDGERBAL>
				                     <BALAMT>0
					                      <DTASOF>");
				strData.Append("\r\n");
				// The ledger balance is always 0, and DTASOF carries only yyyyMMdd.
				strData.Append(System.DateTime.Now.ToString("yyyy") + System.DateTime.Now.ToString("MM") + System.DateTime.Now.ToString("dd"));
				
				strData.Append("\r\n");
				strData.Append(@"</LEDGERBAL>");
				strData.Append("\r\n");
				switch (accType){
					case "Checking":
					case "Savings":
						strData.Append(@"</STMTRS>");
						break;
					case "Credit Card":
						strData.Append(@"</CCSTMTRS>");
						break;
				}
				switch (accType){
					case "Checking":
					case "Savings":
						strData.Append(@"</STMTTRNRS>
                                    </BANKMSGSRSV1>");
						break;
					case "Credit Card":
						strData.Append(@"</CCSTMTTRNRS>
                                    </CREDITCARDMSGSRSV1>");
						break;
				}
				strData.Append("\r\n");
				strData.Append(@"</OFX>");
			}
			return oMappingXMLInfoWithErrors;
		}//End method Export

		/// <summary>
		/// Gets the dataset containing the field mapping information
		/// </summary>
		public DataSet MapDS
		{
			get
			{
				return this.ofxMapDataSet;
			}
		}
		#endregion

		private void CheckVariables(ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfo, ref ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfoToBeExported, ref ccFinancialSoftwareExportMappingXMLInfo oMappingXMLInfoWithErrors)
		{
			// Rows.Find in IsTooLong needs a primary key; keying on expName lets it find the row
			// by field name, and the key is cleared again at the end.
			this.ofxMapDataSet.Tables[0].PrimaryKey = new DataColumn[] { this.ofxMapDataSet.Tables[0].Columns["expName"] };


			oMappingXMLInfoToBeExported.DestinationProduct = oMappingXMLInfo.DestinationProduct;
			oMappingXMLInfoToBeExported.IntuitOutputType = oMappingXMLInfo.IntuitOutputType;
			oMappingXMLInfoToBeExported.ElRecMappings = new List<ccElRecMap>();

			oMappingXMLInfoWithErrors.DestinationProduct = oMappingXMLInfo.DestinationProduct;
			oMappingXMLInfoWithErrors.IntuitOutputType = oMappingXMLInfo.IntuitOutputType;
			oMappingXMLInfoWithErrors.ElRecMappings = new List<ccElRecMap>();

			// Each input record goes to exactly one of the two result lists.
			foreach (ccElRecMap oElRecMap in oMappingXMLInfo.ElRecMappings)
			{
				Hashtable ht = new Hashtable();

				string errors = "";

				bool isError = false;
				for (int j = 0; j < oElRecMap.ValueMapList.Count; j++)
				{
					ccValueMap oValueMap = (ccValueMap)oElRecMap.ValueMapList[j];
					if (oValueMap.ExportMap != null)
					{
						// Hashtable.Add throws if two values in one record share the same
						// ExportMap.
						ht.Add(oValueMap.ExportMap, oValueMap);
					}
				}
				// The number counts rejected records only, because it is taken from the rejected
				// list; if input records 1 and 3 fail, their messages say Record 1 and Record 2.
				int recNum = oMappingXMLInfoWithErrors.ElRecMappings.Count + 1;
				errors = string.Format("Record {0} ------------\r\n", recNum);


				// A missing name or memo is allowed; only an over-length one rejects the record.
				ccValueMap vm = (ccValueMap)ht["OFXNameFieldID"];
				if (vm != null)
				{
					if (IsTooLong(vm.Value.ToString(), "OFXNameFieldID", ref errors))
					{
						isError = true;
					}
				}

				vm = (ccValueMap)ht["OFXMemoFieldID"];
				if (vm != null)
				{
					if (IsTooLong(vm.Value.ToString(), "OFXMemoFieldID", ref errors))
					{
						isError = true;
					}
				}


				vm = (ccValueMap)ht["OFXDateFieldID"];
				// The date is required: a record with no date mapping, or a DBNull value, is
				// rejected.
				if (vm == null || (vm.Value is System.DBNull))
				{
					// The message names the grid column by its display name from the descriptor
					// manager.
					errors += String.Format("A transaction date is required for MS Money and does not exist for this receipt.  You must set a value in the '" + ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptorByID(35).DisplayName + "' column for this receipt before it can be exported to an OFX file.\r\n", recNum);
					isError = true;
				}
				vm = (ccValueMap)ht["OFXAmountFieldID"];
				// Only a DBNull amount is rejected; a record without an amount mapping passes and
				// gets an empty TRNAMT line.
				if (vm != null && (vm.Value is System.DBNull))
				{
					errors += "A transaction amount is required for MS Money and does not exist for this receipt.\r\n";
					isError = true;
				}
				// The per-record error text reaches allErrors only when the record is rejected.
				if (isError)
				{
					this.allErrors += errors;
					oMappingXMLInfoWithErrors.ElRecMappings.Add(oElRecMap);
				}
				else
				{
					oMappingXMLInfoToBeExported.ElRecMappings.Add(oElRecMap);
				}
			}

			// Removing the key leaves the dataset as it was loaded for the next call.
			this.ofxMapDataSet.Tables[0].PrimaryKey = null;
		}

		private bool IsTooLong( string val, string type, ref string err )
		{
			// The limit comes from the maxLength column of the row keyed by the field name, e.g.
			// with maxLength 32 a 40-character name is rejected.
			if ( val.Length > Int32.Parse( this.ofxMapDataSet.Tables[0].Rows.Find( type )["maxLength"].ToString() ) )
			{
				err = err + String.Format( "Value '{0}' is too long\r\n", val );
				return true;
			}
			return false;
		}

		/// <summary>
		/// Read after ExportData to show why the returned records were rejected.
		/// </summary>
		public string GetLastErrors
		{
			get { return this.allErrors; }
		}


	}//End class
}// End namespace
