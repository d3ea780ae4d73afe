/*
 * Turns a business-card contact record into a Lucene document for the search index. Translate
 * accepts the shared base document type and returns null unless the input is a ccContact. It then
 * reads the contact's line item and resolves each numeric lookup id, such as client, project, city
 * or title, to its display text through the list manager held by ccObjectManager. Each value is
 * wrapped in a named field. Only the id and the name are stored; every other field can be matched
 * but cannot be read back from a hit, and the doctype value "contact" sets these entries apart
 * from ones with another doctype.
 */
using System;

namespace com.elmeren.search
{
	/// <summary>
	/// A BaseTranslator subclass for contacts; the base class supplies the full-text and comment
	/// field builders called near the end of Translate.
	/// </summary>
	internal class BusinessCardTranslator : BaseTranslator
	{
		/// <summary>
		/// Builds and returns a new document on each call and only reads its input. The `as` cast
		/// yields null both for a null argument and for any other acNRBase subclass, so both cases
		/// return null instead of throwing.
		/// </summary>
		public override Lucene.Net.Documents.Document Translate(com.elmeren.documents.acNRBase nrDoc)
		{
			
			com.elmeren.containers.ccContact container = nrDoc as com.elmeren.containers.ccContact;
			if (container == null)
			{
				return null;
			}
			// The explicit cast requires a contact's line item to be a ccContactLineItem; any
			// other type throws InvalidCastException here.
			com.elmeren.documents.lineitem.ccContactLineItem nrDocLineItem =
				(com.elmeren.documents.lineitem.ccContactLineItem)container.getLineItem();
			

			Lucene.Net.Documents.Document nrDocument = new Lucene.Net.Documents.Document();
			// The id is stored and indexed as one untokenized term, so a query must match the
			// whole ID string, such as 42, exactly, and the value can be read back from search
			// hits.
			Lucene.Net.Documents.Field fieldId = new Lucene.Net.Documents.Field("id", container.ID.ToString(),
				Lucene.Net.Documents.Field.Store.YES,Lucene.Net.Documents.Field.Index.NOT_ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);

			string fullName = nrDocLineItem.FullName;
			string company = nrDocLineItem.Company;			
			string fullAddress = nrDocLineItem.FullAddress;
			// Email and URL sit on optional sub-objects; when either one is absent the field gets
			// an empty string instead of dereferencing null.
			string email = (nrDocLineItem.ContactEmail != null ? nrDocLineItem.ContactEmail.Email : string.Empty);
			string website = (nrDocLineItem.ContactUrl != null ? nrDocLineItem.ContactUrl.Url : string.Empty);
			// Each id property goes through the same steps: fetch the list for its object type
			// from the shared list manager, look the id up with GetItemById, and index the item's
			// ItemValue text. As a result, searches match the readable name rather than the stored
			// number.
			string client = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.ClientNameId).GetItemById(nrDocLineItem.ClientNameId).ItemValue;
			string project = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.ProjectNameId).GetItemById(nrDocLineItem.ProjectNameId).ItemValue;
			string contacttype = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.ContactTypeId).GetItemById(nrDocLineItem.ContactTypeId).ItemValue;
			string city = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.CityId).GetItemById(nrDocLineItem.CityId).ItemValue;
			string state = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.StateId).GetItemById(nrDocLineItem.StateId).ItemValue;
			string country = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.CountryId).GetItemById(nrDocLineItem.CountryId).ItemValue;
			string prefix = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.PrefixId).GetItemById(nrDocLineItem.PrefixId).ItemValue;
			string suffix = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.SuffixId).GetItemById(nrDocLineItem.SuffixId).ItemValue;
			string title = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.TitleId).GetItemById(nrDocLineItem.TitleId).ItemValue;
			string meetingpoint = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.MeetingPointId).GetItemById(nrDocLineItem.MeetingPointId).ItemValue;
			// Starts empty so the user field is still added when the owning UserID has no main
			// profile; the profile is fetched twice, once to test for null and once to read
			// FullName.
			string userName = "";
			if(com.elmeren.state.ccObjectManager.getUserManager().GetMainUserProfile(container.UserID)!=null){
				userName = com.elmeren.state.ccObjectManager.getUserManager().GetMainUserProfile(container.UserID).FullName;
			}

			// Neither stored nor tokenized, so "contact" works only as an exact filter term and is
			// never shown in results.
			Lucene.Net.Documents.Field fieldDocType = new Lucene.Net.Documents.Field("doctype", "contact",
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.NOT_ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			// Name is the one descriptive field that is stored, so it can be shown from a hit
			// without reloading the record; this field and every field after it are tokenized by
			// the index's analyzer.
			Lucene.Net.Documents.Field fieldFullName = new Lucene.Net.Documents.Field("name", fullName,
				Lucene.Net.Documents.Field.Store.YES, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			// Despite the variable name, this holds the company text and is indexed under the
			// field name company.
			Lucene.Net.Documents.Field fieldSender = new Lucene.Net.Documents.Field("company", company,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldAddress = new Lucene.Net.Documents.Field("address", fullAddress,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldClient = new Lucene.Net.Documents.Field("client", client,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldProject = new Lucene.Net.Documents.Field("project", project,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldContactType = new Lucene.Net.Documents.Field("contacttype", contacttype,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldCity = new Lucene.Net.Documents.Field("city", city,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldState = new Lucene.Net.Documents.Field("state", state,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldCountry = new Lucene.Net.Documents.Field("country", country,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			// The street lines are indexed separately alongside the combined address, so a query
			// can target either one.
			Lucene.Net.Documents.Field fieldStreet1 = new Lucene.Net.Documents.Field("street1", nrDocLineItem.Street1,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldStreet2 = new Lucene.Net.Documents.Field("street2", nrDocLineItem.Street2,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldPrefix = new Lucene.Net.Documents.Field("prefix", prefix,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldSuffix = new Lucene.Net.Documents.Field("suffix", suffix,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldTitle = new Lucene.Net.Documents.Field("title", title,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldMeetingPoint = new Lucene.Net.Documents.Field("meetingpoint", meetingpoint,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldWebsite = new Lucene.Net.Documents.Field("url", website,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldEmail = new Lucene.Net.Documents.Field("email", email,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			// The line item's Other text is indexed under the field name other, although the
			// variable is called fieldKeywords.
			Lucene.Net.Documents.Field fieldKeywords = new Lucene.Net.Documents.Field("other", nrDocLineItem.Other,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			// Five fixed phone slots, each with its own field from phone1 to phone5, so a query
			// can target one slot or search across all five.
			Lucene.Net.Documents.Field fieldPhone1 = new Lucene.Net.Documents.Field("phone1", nrDocLineItem.FullPhone1,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldPhone2 = new Lucene.Net.Documents.Field("phone2", nrDocLineItem.FullPhone2,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldPhone3 = new Lucene.Net.Documents.Field("phone3", nrDocLineItem.FullPhone3,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldPhone4 = new Lucene.Net.Documents.Field("phone4", nrDocLineItem.FullPhone4,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldPhone5 = new Lucene.Net.Documents.Field("phone5", nrDocLineItem.FullPhone5,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldUser = new Lucene.Net.Documents.Field("user", userName,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			// The base class builds the full-text field from the line item's image list and the
			// comment field from its comment list, and it sets the field names and options for
			// both.
			Lucene.Net.Documents.Field fieldFullText =
				BaseTranslator.GetFullTextField(nrDocLineItem.DocumentImageManager.getImageList());
			Lucene.Net.Documents.Field fieldComment =
				BaseTranslator.GetCommentField(nrDocLineItem.getCommentList());

			// Adds each of the 28 fields built above exactly once; any field that is created but
			// not added here never reaches the index.
			nrDocument.Add(fieldDocType);
			nrDocument.Add(fieldId);
			nrDocument.Add(fieldTitle);
			nrDocument.Add(fieldFullName);
			nrDocument.Add(fieldPrefix);
			nrDocument.Add(fieldSuffix);
			nrDocument.Add(fieldSender);
			nrDocument.Add(fieldAddress);
			nrDocument.Add(fieldClient);
			nrDocument.Add(fieldStreet1);
			nrDocument.Add(fieldStreet2);
			nrDocument.Add(fieldCity);
			nrDocument.Add(fieldState);
			nrDocument.Add(fieldCountry);
			nrDocument.Add(fieldProject);
			nrDocument.Add(fieldContactType);
			nrDocument.Add(fieldMeetingPoint);
			nrDocument.Add(fieldWebsite);
			nrDocument.Add(fieldEmail);
			nrDocument.Add(fieldFullText);
			nrDocument.Add(fieldKeywords);
			nrDocument.Add(fieldPhone1);
			nrDocument.Add(fieldPhone2);
			nrDocument.Add(fieldPhone3);
			nrDocument.Add(fieldPhone4);
			nrDocument.Add(fieldPhone5);
			nrDocument.Add(fieldUser);
			nrDocument.Add(fieldComment);
			
			return nrDocument;

		}

	}
}
