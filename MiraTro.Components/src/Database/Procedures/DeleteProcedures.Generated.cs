/*
 * Sets or clears a DELETED flag on database rows, and permanently removes rows after first
 * clearing the rows that point at them. Each class has two Execute overloads. The first reads
 * named values from a ParameterCollection through DatabaseCalls.GetParameterValue and hands them
 * to the typed overload. The typed overload runs the SQL through DatabaseCalls and returns the sum
 * of the integers its counted ExecuteNonQuery calls report. Some flag changes cascade from a
 * container to its documents and line items, and the physical deletes clear links before removing
 * the target row, so the order of statements inside a method matters.
 */
namespace MiraTro.Components.Database.Procedures
{
	using System;
	using System.Data;
	using System.Xml.Serialization;
	using MiraTro.Components.Database;
	using System.Runtime.CompilerServices;

	#region DBPSP_LogicalDeleteContact

	/// <summary>
	/// Writes the DELETED flag of one CONTACT row, matched on CONTACTID.
	/// </summary>
	class DBPSP_LogicalDeleteContact : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CONTACTID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ContactID"]);
			System.Nullable<byte> @DELETED = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@Deleted"]);

			return this.Execute(@CONTACTID,@DELETED);
		}

		#endregion

		#region Manual Execution

		/// <summary>
		/// Writes whatever byte is passed, so the same call can set or clear the flag. DateModified
		/// is stamped with the server's getdate() rather than a client time. Only the CONTACT row
		/// changes; nothing related to it is touched.
		/// </summary>
		public int Execute(System.Nullable<System.Guid> CONTACTID, System.Nullable<byte> DELETED)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE [CONTACT] SET DateModified = getdate(), [DELETED] = @DELETED WHERE ( [CONTACTID] = @CONTACTID)", Parameter.New("@DELETED", DELETED),Parameter.New("@CONTACTID", CONTACTID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_LogicalDeleteDigitalDoc

	/// <summary>
	/// Writes the DELETED flag of one DIGITALDOC row, matched on DIGITALDOCID.
	/// </summary>
	class DBPSP_LogicalDeleteDigitalDoc : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @DIGITALDOCID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@DigitalDocId"]);
			System.Nullable<byte> @DELETED = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@Deleted"]);

			return this.Execute(@DIGITALDOCID,@DELETED);
		}

		#endregion

		#region Manual Execution

		/// <summary>
		/// Only the document row changes; its container is neither read nor updated.
		/// </summary>
		public int Execute(System.Nullable<System.Guid> DIGITALDOCID, System.Nullable<byte> DELETED)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE [DIGITALDOC] SET DateModified = getdate(), [DELETED] = @DELETED WHERE ( [DIGITALDOCID] = @DIGITALDOCID)", Parameter.New("@DELETED", DELETED),Parameter.New("@DIGITALDOCID", DIGITALDOCID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_LogicalDeleteDigitalDocContainer

	/// <summary>
	/// Flags one DIGITALDOCCONTAINER row and, when the flag really changes, copies the new value to
	/// every DIGITALDOC in that container.
	/// </summary>
	class DBPSP_LogicalDeleteDigitalDocContainer : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @DIGITALDOCCONTAINERID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@DigitalDocContainerId"]);
			System.Nullable<byte> @DELETED = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@Deleted"]);

			return this.Execute(@DIGITALDOCCONTAINERID,@DELETED);
		}

		#endregion

		#region Manual Execution

		/// <summary>
		/// Three steps in a fixed order: read the stored flag, write the new flag on the container,
		/// then cascade to the documents only if the two flags differ.
		/// </summary>
		public int Execute(System.Nullable<System.Guid> DIGITALDOCCONTAINERID, System.Nullable<byte> DELETED)
		{
			int _returnValue = 0;
			// oldDeleted starts at 0, and that value is passed to ExecuteScalar as its third
			// argument.
			System.Nullable<byte> oldDeleted = new System.Nullable<byte>((byte)0);

			// The stored flag must be read before the UPDATE below. Read afterwards, it would
			// always equal DELETED and the cascade would never run.
			oldDeleted = (System.Nullable<byte>)DatabaseCalls.ExecuteScalar("SELECT DIGITALDOCCONTAINER.DELETED FROM DIGITALDOCCONTAINER WHERE DIGITALDOCCONTAINER.DIGITALDOCCONTAINERID = @DIGITALDOCCONTAINERID", new Parameter[] { Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID) }, (object)oldDeleted);
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE DIGITALDOCCONTAINER SET DateModified = getdate(), DELETED = @DELETED WHERE DIGITALDOCCONTAINERID = @DIGITALDOCCONTAINERID", Parameter.New("@DELETED", DELETED),Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID));
			// This is a lifted nullable comparison. Old 0 and new 1 differ, so the documents are
			// updated. Old 1 and new 1 are equal, so only the container is restamped. A null on
			// exactly one side counts as different; null on both sides counts as equal.
			if ((oldDeleted != DELETED))
			{
				// Each document in the container takes the container's new flag, whatever flag it
				// had before. For example, a document already flagged 1 under a container going
				// from 1 to 0 ends up 0 as well.
				_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE DIGITALDOC SET DateModified = getdate(), DIGITALDOC.DELETED = @DELETED WHERE DIGITALDOC.DIGITALDOCCONTAINERID = @DIGITALDOCCONTAINERID", Parameter.New("@DELETED", DELETED), Parameter.New("@DIGITALDOCCONTAINERID", DIGITALDOCCONTAINERID));
			}
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_LogicalDeleteFinancialContainer

	/// <summary>
	/// Flags one FINANCIALCONTAINER row and, when the flag changes, cascades it two levels down: to
	/// its FINANCIALDOC rows and to their line items.
	/// </summary>
	class DBPSP_LogicalDeleteFinancialContainer : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @FINANCIALCONTAINERID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@FinancialContainerId"]);
			System.Nullable<byte> @DELETED = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@Deleted"]);

			return this.Execute(@FINANCIALCONTAINERID,@DELETED);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> FINANCIALCONTAINERID, System.Nullable<byte> DELETED)
		{
			int _returnValue = 0;
			// Starts at 0 and is passed to ExecuteScalar as its third argument, as in the
			// DigitalDoc container class.
			System.Nullable<byte> oldDeleted = new System.Nullable<byte>((byte)0);

			// Read before the UPDATE below, so the comparison sees the stored value rather than
			// the new one.
			oldDeleted = (System.Nullable<byte>)DatabaseCalls.ExecuteScalar("SELECT FINANCIALCONTAINER.DELETED FROM FINANCIALCONTAINER WHERE FINANCIALCONTAINER.FINANCIALCONTAINERID = @FINANCIALCONTAINERID", new Parameter[] { Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID) }, (object)oldDeleted);
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE FINANCIALCONTAINER SET DateModified = getdate(), DELETED = @DELETED WHERE FINANCIALCONTAINERID = @FINANCIALCONTAINERID", Parameter.New("@DELETED", DELETED),Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID));
			// Same lifted nullable comparison as the DigitalDoc container: the cascade runs only
			// when the stored and new flags differ.
			if ((oldDeleted != DELETED))
			{
				// Every financial document in the container is rewritten with the container's flag
				// and a fresh DateModified.
				_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE FINANCIALDOC SET DateModified = getdate(), FINANCIALDOC.DELETED = @DELETED WHERE FINANCIALDOC.FINANCIALCONTAINERID = @FINANCIALCONTAINERID", Parameter.New("@DELETED", DELETED), Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID));
				// Line items are picked through a subquery on FinancialDoc by container id, not by
				// flag. That is why running it after the document update above selects the same
				// rows.
				DatabaseCalls.ExecuteNonQuery("UPDATE FinancialDocLineItem SET DateModified = getdate(), DELETED = @DELETED WHERE FinancialDocId IN (SELECT FinancialDocId FROM FinancialDoc WHERE FINANCIALCONTAINERID = @FINANCIALCONTAINERID)", Parameter.New("@DELETED", DELETED), Parameter.New("@FINANCIALCONTAINERID", FINANCIALCONTAINERID));
			}
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_LogicalDeleteFinancialDoc

	/// <summary>
	/// Flags one FINANCIALDOC row and all of its line items together.
	/// </summary>
	class DBPSP_LogicalDeleteFinancialDoc : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @FINANCIALDOCID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@FinancialDocId"]);
			System.Nullable<byte> @DELETED = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@Deleted"]);

			return this.Execute(@FINANCIALDOCID,@DELETED);
		}

		#endregion

		#region Manual Execution

		/// <summary>
		/// Unlike the container classes, the stored flag is not read first. The document and its
		/// line items are rewritten on every call, even when the flag is unchanged.
		/// </summary>
		public int Execute(System.Nullable<System.Guid> FINANCIALDOCID, System.Nullable<byte> DELETED)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE [FINANCIALDOC] SET DateModified = getdate(), [DELETED] = @DELETED WHERE ( [FINANCIALDOCID] = @FINANCIALDOCID)", Parameter.New("@DELETED", DELETED),Parameter.New("@FINANCIALDOCID", FINANCIALDOCID));
			// Line items matched on FinancialDocId get the same flag and server timestamp as their
			// document.
			DatabaseCalls.ExecuteNonQuery("UPDATE FinancialDocLineItem SET DateModified = getdate(), DELETED = @DELETED WHERE FinancialDocId = @FINANCIALDOCID", Parameter.New("@DELETED", DELETED),Parameter.New("@FINANCIALDOCID", FINANCIALDOCID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_LogicalDeleteFinancialDocLineItem

	/// <summary>
	/// Writes the DELETED flag of a single FINANCIALDOCLINEITEM row, matched on LINEITEMID.
	/// </summary>
	class DBPSP_LogicalDeleteFinancialDocLineItem : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @LINEITEMID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@LineItemId"]);
			System.Nullable<byte> @DELETED = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@Deleted"]);

			return this.Execute(@LINEITEMID,@DELETED);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> LINEITEMID, System.Nullable<byte> DELETED)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE [FINANCIALDOCLINEITEM] SET DateModified = getdate(), [DELETED] = @DELETED WHERE ( [LINEITEMID] = @LINEITEMID)", Parameter.New("@DELETED", DELETED),Parameter.New("@LINEITEMID", LINEITEMID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_LogicalDeleteFinancialDocLineItems

	/// <summary>
	/// Writes the DELETED flag on every line item of one document, matched on FINANCIALDOCID. The
	/// FINANCIALDOC row itself is not changed.
	/// </summary>
	class DBPSP_LogicalDeleteFinancialDocLineItems : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @FINANCIALDOCID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@FinancialDocId"]);
			System.Nullable<byte> @DELETED = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@Deleted"]);

			return this.Execute(@FINANCIALDOCID,@DELETED);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> FINANCIALDOCID, System.Nullable<byte> DELETED)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE [FINANCIALDOCLINEITEM] SET DateModified = getdate(), [DELETED] = @DELETED WHERE ( [FINANCIALDOCID] = @FINANCIALDOCID)", Parameter.New("@DELETED", DELETED),Parameter.New("@FINANCIALDOCID", FINANCIALDOCID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_LogicalDeleteLookupTableValue

	/// <summary>
	/// Hides a lookup value for one user by inserting link rows. Nothing in the lookup data is
	/// updated or deleted.
	/// </summary>
	class DBPSP_LogicalDeleteLookupTableValue : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			// The table id is read as a byte and the name id as an int, matching the typed
			// overload's parameter types.
			System.Nullable<byte> @LOOKUPTABLEID = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@LookupTableId"]);
			System.Nullable<int> @LOOKUPNAMEID = DatabaseCalls.GetParameterValue<System.Nullable<int>>(parameters[@"@LookupNameId"]);
			System.Nullable<System.Guid> @USERID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@UserId"]);

			return this.Execute(@LOOKUPTABLEID,@LOOKUPNAMEID,@USERID);
		}

		#endregion

		#region Manual Execution

		/// <summary>
		/// Returns 0 when the user already has this lookup link, so repeated calls add nothing. For
		/// example, with no existing link and table id 11, it inserts up to two rows, and the total
		/// is what both inserts report.
		/// </summary>
		public int Execute(System.Nullable<byte> LOOKUPTABLEID, System.Nullable<int> LOOKUPNAMEID, System.Nullable<System.Guid> USERID)
		{
			int _returnValue = 0;
			int count = 0;

			// The count guards against a second identical link row for the same user, table and
			// name. It is also sent as ExecuteScalar's third argument.
			count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM LOOKUPTABLEDELETEDUSERACCESSLINK WHERE USERID = @USERID AND LOOKUPTABLEID = @LOOKUPTABLEID AND LOOKUPNAMEID = @LOOKUPNAMEID", new Parameter[] { Parameter.New("@USERID", USERID), Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID), Parameter.New("@LOOKUPNAMEID", LOOKUPNAMEID) }, (object)count);
			if ((count == 0))
			{
				_returnValue += DatabaseCalls.ExecuteNonQuery("INSERT INTO [LOOKUPTABLEDELETEDUSERACCESSLINK] (LOOKUPTABLEID, LOOKUPNAMEID, USERID) VALUES (@LOOKUPTABLEID, @LOOKUPNAMEID, @USERID)", Parameter.New("@LOOKUPTABLEID", LOOKUPTABLEID),Parameter.New("@LOOKUPNAMEID", LOOKUPNAMEID),Parameter.New("@USERID", USERID));
				// Only table id 11 also writes a vendor link. A null table id fails this lifted
				// comparison, so it is skipped.
				if (LOOKUPTABLEID == 11)
				{
					// The vendor link has its own duplicate check, keyed by USERID and
					// VENDORNAMEID. It is reached only right after a new lookup link was inserted,
					// so an existing lookup link skips both checks.
					count = (int)DatabaseCalls.ExecuteScalar("SELECT COUNT(*) FROM SYSTEMVENDORDELETEDUSERACCESSLINK WHERE USERID = @USERID AND VENDORNAMEID = @LOOKUPNAMEID", new Parameter[] { Parameter.New("@USERID", USERID), Parameter.New("@LOOKUPNAMEID", LOOKUPNAMEID) }, (object)count);
					if ((count == 0))
					{
						// The lookup name id is stored as VENDORNAMEID. For example, with a lookup
						// count of 0 and a vendor count of 1, only the first insert runs.
						_returnValue += DatabaseCalls.ExecuteNonQuery("INSERT INTO SYSTEMVENDORDELETEDUSERACCESSLINK (VENDORNAMEID, USERID) VALUES (@LOOKUPNAMEID, @USERID)", Parameter.New("@LOOKUPNAMEID", LOOKUPNAMEID),Parameter.New("@USERID", USERID));
					}
				}
			}
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteActionItem

	/// <summary>
	/// Permanently removes one ACTIONITEM row by id. No flag is checked and nothing related is
	/// touched.
	/// </summary>
	class DBPSP_PhysicalDeleteActionItem : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @ACTIONITEMID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ActionItemID"]);

			return this.Execute(@ACTIONITEMID);
		}

		#endregion

		#region Manual Execution

		/// <summary>
		/// The sum holds a single ExecuteNonQuery result.
		/// </summary>
		public int Execute(System.Nullable<System.Guid> ACTIONITEMID)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE [ACTIONITEM] WHERE ( [ACTIONITEMID] = @ACTIONITEMID)", Parameter.New("@ACTIONITEMID", ACTIONITEMID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteAirComment

	/// <summary>
	/// Permanently removes one AIRCOMMENT row by id, with no flag check.
	/// </summary>
	class DBPSP_PhysicalDeleteAirComment : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @AIRCOMMENTID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@AirCommentId"]);

			return this.Execute(@AIRCOMMENTID);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> AIRCOMMENTID)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE [AIRCOMMENT] WHERE ( [AIRCOMMENTID] = @AIRCOMMENTID)", Parameter.New("@AIRCOMMENTID", AIRCOMMENTID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteCarRentalComment

	/// <summary>
	/// Permanently removes one CARRENTALCOMMENT row by id, with no flag check.
	/// </summary>
	class DBPSP_PhysicalDeleteCarRentalComment : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CARRENTALCOMMENTID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@CarRentalCommentId"]);

			return this.Execute(@CARRENTALCOMMENTID);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> CARRENTALCOMMENTID)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE [CARRENTALCOMMENT] WHERE ( [CARRENTALCOMMENTID] = @CARRENTALCOMMENTID)", Parameter.New("@CARRENTALCOMMENTID", CARRENTALCOMMENTID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteContact

	/// <summary>
	/// Permanently removes a contact, but only one that is already flagged deleted or that the
	/// caller forces with an override.
	/// </summary>
	class DBPSP_PhysicalDeleteContact : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CONTACTID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ContactID"]);
			// The override arrives under the key @OverRide as a nullable byte.
			System.Nullable<byte> @OVERRIDE = DatabaseCalls.GetParameterValue<System.Nullable<byte>>(parameters[@"@OverRide"]);

			return this.Execute(@CONTACTID,@OVERRIDE);
		}

		#endregion

		#region Manual Execution

		/// <summary>
		/// Returns 0 and changes nothing when the contact's stored flag is not 1 and no override
		/// was given.
		/// </summary>
		public int Execute(System.Nullable<System.Guid> CONTACTID, System.Nullable<byte> OVERRIDE)
		{
			byte Deleted;
			int _returnValue = 0;
			// Only an override of exactly 1 skips the database read. Null, 0 or any other value
			// falls through to the stored flag.
			if (OVERRIDE == 1)
			{
				Deleted = 1;
			}
			else
			{
				// The stored Deleted value decides whether the delete goes ahead. The boxed byte 0
				// is passed as the third argument.
				Deleted = (byte)DatabaseCalls.ExecuteScalar("SELECT Deleted FROM Contact WHERE ContactId = @ContactId", new Parameter[] { Parameter.New("@ContactId", CONTACTID) }, (object)(byte)0);
			}
			// Any value other than 1, including 0, leaves the contact and everything that refers
			// to it in place.
			if (Deleted == 1)
			{
				#region removed digital doc contact references
				// Each ImageId linked to the contact in DocImageLink is handed to
				// DBPSP_DeleteImage, one row at a time while the reader is open. Each call's
				// result is added to the total.
				using (IDataReader reader = DatabaseCalls.ExecuteReader("SELECT ImageId FROM DocImageLink WHERE DocId = @ContactID", Parameter.New("@ContactID", CONTACTID)))
				{
					while (reader.Read())
					{
						object tempImageId = reader.GetValue(0);
						DBPSP_DeleteImage deleteImage = new DBPSP_DeleteImage();
						_returnValue += deleteImage.Execute((System.Nullable<System.Guid>)tempImageId);
					}
				}

				// The rows that refer to the contact are handled before the Contact row is
				// deleted. Action items are deleted outright.
				_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE ActionItem WHERE DocID = @ContactID", Parameter.New("@ContactID", CONTACTID));
				// Digital documents are kept, but their SentToID and ReceivedFromID links to this
				// contact are set to NULL. This is done in two separate statements, so a document
				// is cleared in whichever column matches.
				_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE DigitalDoc SET SentToID = NULL WHERE SentToID = @ContactID", Parameter.New("@ContactID", CONTACTID));
				_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE DigitalDoc SET ReceivedFromID = NULL WHERE ReceivedFromID = @ContactID", Parameter.New("@ContactID", CONTACTID));
				// The contact row goes last, after every reference above has been removed or
				// cleared.
				_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE Contact WHERE ContactId = @ContactId", Parameter.New("@ContactID", CONTACTID));
				#endregion
			}
			return _returnValue;
		}
		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteContactAddress

	/// <summary>
	/// Removes a CONTACTADDRESS row after clearing the contact column that points at it.
	/// </summary>
	class DBPSP_PhysicalDeleteContactAddress : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CONTACTADDRESSID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ContactAddressID"]);

			return this.Execute(@CONTACTADDRESSID);
		}

		#endregion

		#region Manual Execution

		/// <summary>
		/// Unlink first, then delete: the CONTACT row stops referring to the address before the
		/// address row disappears.
		/// </summary>
		public int Execute(System.Nullable<System.Guid> CONTACTADDRESSID)
		{
			int _returnValue = 0;
			System.Nullable<System.Guid> contactId = default(System.Nullable<System.Guid>);

			// Finds the contact whose ADDRESSID holds this address id, so the next UPDATE can
			// target it by CONTACTID.
			contactId = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT CONTACTID FROM CONTACT WHERE ADDRESSID = @CONTACTADDRESSID", new Parameter[] { Parameter.New("@CONTACTADDRESSID", CONTACTADDRESSID) }, (object)contactId);
			// Clears ADDRESSID on that contact. The address row is deleted whether or not a
			// contact was found.
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACT SET ADDRESSID = NULL WHERE CONTACTID = @CONTACTID", Parameter.New("@CONTACTID", contactId));
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE [CONTACTADDRESS] WHERE ( [CONTACTADDRESSID] = @CONTACTADDRESSID)", Parameter.New("@CONTACTADDRESSID", CONTACTADDRESSID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteContactComment

	/// <summary>
	/// Permanently removes one CONTACTCOMMENT row by id. Contact columns are not checked.
	/// </summary>
	class DBPSP_PhysicalDeleteContactComment : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CONTACTCOMMENTID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ContactCommentID"]);

			return this.Execute(@CONTACTCOMMENTID);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> CONTACTCOMMENTID)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE [CONTACTCOMMENT] WHERE ( [CONTACTCOMMENTID] = @CONTACTCOMMENTID)", Parameter.New("@CONTACTCOMMENTID", CONTACTCOMMENTID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteContactEmail

	/// <summary>
	/// Removes a CONTACTEMAIL row after clearing the EMAILID column of the contact that points at
	/// it.
	/// </summary>
	class DBPSP_PhysicalDeleteContactEmail : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CONTACTEMAILID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ContactEmailID"]);

			return this.Execute(@CONTACTEMAILID);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> CONTACTEMAILID)
		{
			int _returnValue = 0;
			System.Nullable<System.Guid> contactId = default(System.Nullable<System.Guid>);

			// Finds the contact whose EMAILID holds this email id.
			contactId = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT CONTACTID FROM CONTACT WHERE EMAILID = @CONTACTEMAILID", new Parameter[] { Parameter.New("@CONTACTEMAILID", CONTACTEMAILID) }, (object)contactId);
			// The link is cleared before the delete below, so CONTACT no longer refers to the
			// email row once it is gone.
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACT SET EMAILID = NULL WHERE CONTACTID = @CONTACTID", Parameter.New("@CONTACTID", contactId));
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE [CONTACTEMAIL] WHERE ( [CONTACTEMAILID] = @CONTACTEMAILID)", Parameter.New("@CONTACTEMAILID", CONTACTEMAILID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteContactPhone

	/// <summary>
	/// Removes a CONTACTPHONE row after clearing whichever of a contact's five phone slots holds
	/// it.
	/// </summary>
	class DBPSP_PhysicalDeleteContactPhone : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CONTACTPHONEID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ContactPhoneID"]);

			return this.Execute(@CONTACTPHONEID);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> CONTACTPHONEID)
		{
			int _returnValue = 0;
			System.Nullable<System.Guid> contactId = default(System.Nullable<System.Guid>);
			System.Nullable<System.Guid> phoneId1 = default(System.Nullable<System.Guid>);
			System.Nullable<System.Guid> phoneId2 = default(System.Nullable<System.Guid>);
			System.Nullable<System.Guid> phoneId3 = default(System.Nullable<System.Guid>);
			System.Nullable<System.Guid> phoneId4 = default(System.Nullable<System.Guid>);
			System.Nullable<System.Guid> phoneId5 = default(System.Nullable<System.Guid>);

			// Finds the contact holding the phone in any of its five slots. The SQL parameter is
			// named @CONTACTID but carries the phone id.
			contactId = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT CONTACTID FROM CONTACT WHERE PHONEID1 = @CONTACTID OR PHONEID2 = @CONTACTID OR PHONEID3 = @CONTACTID OR PHONEID4 = @CONTACTID OR PHONEID5 = @CONTACTID", new Parameter[] { Parameter.New("@CONTACTID", CONTACTPHONEID) }, (object)contactId);
			// Each of the five slot reads is a separate query on the same contact. Their values
			// feed the slot chain below.
			phoneId1 = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT PHONEID1 FROM CONTACT WHERE CONTACTID = @CONTACTID", new Parameter[] { Parameter.New("@CONTACTID", contactId) }, (object)phoneId1);
			phoneId2 = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT PHONEID2 FROM CONTACT WHERE CONTACTID = @CONTACTID", new Parameter[] { Parameter.New("@CONTACTID", contactId) }, (object)phoneId2);
			phoneId3 = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT PHONEID3 FROM CONTACT WHERE CONTACTID = @CONTACTID", new Parameter[] { Parameter.New("@CONTACTID", contactId) }, (object)phoneId3);
			phoneId4 = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT PHONEID4 FROM CONTACT WHERE CONTACTID = @CONTACTID", new Parameter[] { Parameter.New("@CONTACTID", contactId) }, (object)phoneId4);
			phoneId5 = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT PHONEID5 FROM CONTACT WHERE CONTACTID = @CONTACTID", new Parameter[] { Parameter.New("@CONTACTID", contactId) }, (object)phoneId5);
			// Only the first matching slot, checked in order 1 to 5, is cleared. For example, if
			// PHONEID2 and PHONEID4 both hold the id, only PHONEID2 becomes NULL. If no slot
			// matches, no CONTACT update runs.
			if (phoneId1 == CONTACTPHONEID)
			{
				_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACT SET PHONEID1 = NULL WHERE CONTACTID = @CONTACTID", Parameter.New("@CONTACTID", contactId));
			}
			else
			{
				if (phoneId2 == CONTACTPHONEID)
				{
					_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACT SET PHONEID2 = NULL WHERE CONTACTID = @CONTACTID", Parameter.New("@CONTACTID", contactId));
				}
				else
				{
					if (phoneId3 == CONTACTPHONEID)
					{
						_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACT SET PHONEID3 = NULL WHERE CONTACTID = @CONTACTID", Parameter.New("@CONTACTID", contactId));
					}
					else
					{
						if (phoneId4 == CONTACTPHONEID)
						{
							_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACT SET PHONEID4 = NULL WHERE CONTACTID = @CONTACTID", Parameter.New("@CONTACTID", contactId));
						}
						else
						{
							if (phoneId5 == CONTACTPHONEID)
							{
								_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACT SET PHONEID5 = NULL WHERE CONTACTID = @CONTACTID", Parameter.New("@CONTACTID", contactId));
							}
						}
					}
				}
			}
			// The phone row is deleted in every case, whether or not a slot was cleared.
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE [CONTACTPHONE] WHERE ( [CONTACTPHONEID] = @CONTACTPHONEID)", Parameter.New("@CONTACTPHONEID", CONTACTPHONEID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteContactSync

	/// <summary>
	/// Permanently removes one CONTACTSYNC row by id. No other table is read or changed.
	/// </summary>
	class DBPSP_PhysicalDeleteContactSync : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CONTACTSYNCID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ContactSyncID"]);

			return this.Execute(@CONTACTSYNCID);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> CONTACTSYNCID)
		{
			int _returnValue = 0;
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE CONTACTSYNC WHERE CONTACTSYNC.CONTACTSYNCID = @CONTACTSYNCID", Parameter.New("@CONTACTSYNCID", CONTACTSYNCID));
			return _returnValue;
		}

		#endregion
	}

	#endregion

	#region DBPSP_PhysicalDeleteContactUrl

	/// <summary>
	/// Removes a CONTACTURL row after clearing the URLID column of the contact that points at it.
	/// </summary>
	class DBPSP_PhysicalDeleteContactUrl : IStoredProcedureReplacementNonQuery
	{
		#region Interface Implementation
		
		public int Execute(ParameterCollection parameters)
		{
			System.Nullable<System.Guid> @CONTACTURLID = DatabaseCalls.GetParameterValue<System.Nullable<System.Guid>>(parameters[@"@ContactUrlID"]);

			return this.Execute(@CONTACTURLID);
		}

		#endregion

		#region Manual Execution

		public int Execute(System.Nullable<System.Guid> CONTACTURLID)
		{
			int _returnValue = 0;
			System.Nullable<System.Guid> contactId = default(System.Nullable<System.Guid>);

			// Finds the contact whose URLID holds this url id.
			contactId = (System.Nullable<System.Guid>)DatabaseCalls.ExecuteScalar("SELECT CONTACTID FROM CONTACT WHERE URLID = @CONTACTURLID", new Parameter[] { Parameter.New("@CONTACTURLID", CONTACTURLID) }, (object)contactId);
			// The link is cleared first, so the contact no longer refers to the url row that the
			// next statement deletes.
			_returnValue += DatabaseCalls.ExecuteNonQuery("UPDATE CONTACT SET URLID = NULL WHERE CONTACTID = @CONTACTID", Parameter.New("@CONTACTID", contactId));
			_returnValue += DatabaseCalls.ExecuteNonQuery("DELETE [CONTACTURL] WHERE ( [CONTACTURLID] = @CONTACTURLID)", Parameter.New("@CONTACTURLID", CONTACTURLID));
			return _returnValue;
		}

		#endregion
	}

	#endregion
}
