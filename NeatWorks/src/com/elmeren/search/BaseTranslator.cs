using System.Collections;
using System.Text;

using com.elmeren.documents.image;
using com.elmeren.documents.lineitem.comment;

namespace com.elmeren.search
{
	/// <summary>
	/// Builds the search index entry (a Lucene document) for one kind of record; a translator
	/// returns null for a record that is not its kind.
	/// </summary>
	internal abstract class BaseTranslator
	{
		public const string FULLTEXT_FIELD = "fulltext";
		public const string COMMENT_FIELD = "comment";

		public abstract Lucene.Net.Documents.Document Translate(com.elmeren.documents.acNRBase nrDoc);

		/// <summary>
		/// The OCR text of all the record's images, searchable but not stored.
		/// </summary>
		public static Lucene.Net.Documents.Field GetFullTextField(ArrayList imageList)
		{
			StringBuilder text = new StringBuilder();
			foreach (IImageData imageData in imageList)
			{
				if (!string.IsNullOrEmpty(imageData.OCRText))
				{
					text.AppendLine(imageData.OCRText);
				}
			}
			return new Lucene.Net.Documents.Field(FULLTEXT_FIELD, text.ToString(),
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
		}

		/// <summary>
		/// The text of all the record's comments (each comment's SearchIndex), searchable but not
		/// stored.
		/// </summary>
		public static Lucene.Net.Documents.Field GetCommentField(ArrayList commentList)
		{
			StringBuilder text = new StringBuilder();
			if (commentList != null)
			{
				foreach (acComment comment in commentList)
				{
					if (!comment.IsDeleted && !string.IsNullOrEmpty(comment.SearchIndex))
					{
						text.AppendLine(comment.SearchIndex);
					}
				}
			}
			return new Lucene.Net.Documents.Field(COMMENT_FIELD, text.ToString(),
				Lucene.Net.Documents.Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED,
				Lucene.Net.Documents.Field.TermVector.NO);
		}
	}
}
