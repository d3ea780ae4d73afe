/*
 * Turns a digital document record into a Lucene document for the search index, following the same
 * pattern as the contact translator but with document-specific fields. Translate returns null for
 * anything that is not a ccDigitalDoc. It then reads the document's line item and resolves lookup
 * ids, such as category, author, topic and tax schedule, to display text through the shared list
 * manager. It adds one field per value, plus full text and comments. Only the id and the title are
 * stored, and doctype "document" marks these entries.
 */
using System;

namespace com.elmeren.search
{
	internal class DocumentTranslator : BaseTranslator
	{
		public override Lucene.Net.Documents.Document Translate(com.elmeren.documents.acNRBase nrDoc)
		{
			
			// The `as` cast makes both a null input and a non-ccDigitalDoc input return null.
			com.elmeren.documents.ccDigitalDoc container = nrDoc as com.elmeren.documents.ccDigitalDoc;
			if (container == null)
			{
				return null;
			}

			Lucene.Net.Documents.Document nrDocument = new Lucene.Net.Documents.Document();

			// Unlike the contact id, this id is tokenized by the analyzer and keeps term vectors;
			// it is still stored, so it can be read back from a hit.
			Lucene.Net.Documents.Field fieldId = new Lucene.Net.Documents.Field("id", nrDoc.ID.ToString(),
				Lucene.Net.Documents.Field.Store.YES,Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.YES);

			// The explicit cast requires a ccDigitalDoc's line item to be a ccDigitalDocLineItem;
			// any other type throws.
			com.elmeren.documents.lineitem.ccDigitalDocLineItem nrDocLineItem =
				(com.elmeren.documents.lineitem.ccDigitalDocLineItem)container.getLineItem();

			// The three free-text values fall back to an empty string when null, so each of their
			// fields always gets a string.
			string title = nrDocLineItem.DocTitle??string.Empty;
			string user1 = nrDocLineItem.UserText1??string.Empty;
			string user2 = nrDocLineItem.UserText2??string.Empty;
			// Each lookup id is turned into the ItemValue text of its entry in the list for its
			// object type, so searches match the name, not the number.
			string category = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.ExpenseCategoryId).GetItemById(nrDocLineItem.ExpenseCategoryId).ItemValue;
			string client = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.ClientNameId).GetItemById(nrDocLineItem.ClientNameId).ItemValue;
			string project = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.ProjectNameId).GetItemById(nrDocLineItem.ProjectNameId).ItemValue;
			string author = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.AuthorId).GetItemById(nrDocLineItem.AuthorId).ItemValue;
			string topic = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.DigitalDocTopicId).GetItemById(nrDocLineItem.DigitalDocTopicId).ItemValue;
			string type = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.DigitalDocTypeId).GetItemById(nrDocLineItem.DigitalDocTypeId).ItemValue;
			string taxcategory = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.TaxScheduleId).GetItemById(nrDocLineItem.TaxScheduleId).ItemValue;
			string actiontype = com.elmeren.state.ccObjectManager.getListManager().getList(
				com.elmeren.utilities.enumObjectTypes.ActionTypeId).GetItemById(nrDocLineItem.ActionTypeId).ItemValue;
			// Unlike the contact translator, this reads FullName with no null check, so it
			// requires a main profile to exist for the document's UserID; without one a
			// NullReferenceException is thrown.
			string userName = com.elmeren.state.ccObjectManager.getUserManager().GetMainUserProfile(container.UserID).FullName;

			// The title is stored so it can be shown from a hit; it and every field after it,
			// except doctype, are tokenized.
			Lucene.Net.Documents.Field fieldTitle = new Lucene.Net.Documents.Field("title", title,
				Lucene.Net.Documents.Field.Store.YES, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldUser1 = new Lucene.Net.Documents.Field("user1", user1,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldUser2 = new Lucene.Net.Documents.Field("user2", user2,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldCategory = new Lucene.Net.Documents.Field("category", category,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldClient = new Lucene.Net.Documents.Field("client", client,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			// Untokenized and unstored; "document" is an exact filter value alongside "contact"
			// from the contact translator.
			Lucene.Net.Documents.Field fieldDocType = new Lucene.Net.Documents.Field("doctype", "document",
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.NOT_ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldProject = new Lucene.Net.Documents.Field("project", project,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldAuthor = new Lucene.Net.Documents.Field("author", author,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldTopic = new Lucene.Net.Documents.Field("topic", topic,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldType = new Lucene.Net.Documents.Field("type", type,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldTaxCAT = new Lucene.Net.Documents.Field("taxcategory", taxcategory,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldActionType = new Lucene.Net.Documents.Field("actiontype", actiontype,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			Lucene.Net.Documents.Field fieldUser = new Lucene.Net.Documents.Field("user", userName,
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
			// Full text comes from the container's own image manager, while comments come from the
			// line item's comment list and are held in the variable named fieldKeywords.
			Lucene.Net.Documents.Field fieldFullText =
				BaseTranslator.GetFullTextField(container.DocumentImageManager.getImageList());
			Lucene.Net.Documents.Field fieldKeywords =
				BaseTranslator.GetCommentField(nrDocLineItem.getCommentList());

			// Adds each of the 16 fields built above exactly once; a new field must also be added
			// here to be indexed.
			nrDocument.Add(fieldDocType);
			nrDocument.Add(fieldId);
			nrDocument.Add(fieldTitle);
			nrDocument.Add(fieldProject);
			nrDocument.Add(fieldClient);
			nrDocument.Add(fieldCategory);
			nrDocument.Add(fieldUser1);
			nrDocument.Add(fieldUser2);
			nrDocument.Add(fieldAuthor);
			nrDocument.Add(fieldTopic);
			nrDocument.Add(fieldType);
			nrDocument.Add(fieldTaxCAT);
			nrDocument.Add(fieldActionType);
			nrDocument.Add(fieldFullText);
			nrDocument.Add(fieldUser);
			nrDocument.Add(fieldKeywords);
			
			return nrDocument;

		}

	}
}
