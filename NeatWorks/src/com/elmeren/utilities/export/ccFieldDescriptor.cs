namespace com.elmeren.utilities.export
{
	/// <summary>
	/// Descriptor IDs the exports test for by number (the DESCRIPTOR table's DescriptorId).
	/// </summary>
	internal class ccFieldDescriptor
	{
		public enum eDescriptorID
		{
			/// <summary>The receipt date (DocDate)</summary>
			iDOCUMENT_DATE = 35,
			/// <summary>The folder's secure-document flag</summary>
			iSECURE_DOCUMENT = 63
		}
	}
}
