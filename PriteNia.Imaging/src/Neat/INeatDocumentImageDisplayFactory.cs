using PriteNia.Common;
using PriteNia.Imaging;

namespace PriteNia.Imaging.Neat
{
	using System;

	/// <summary>
	/// Document image display factory.
	/// </summary>
	public interface INeatDocumentImageDisplayFactory{
		/// <summary>
		/// Create receipt display.
		/// </summary>
		/// <returns>See summary.</returns>
		INeatReceiptImageDisplay CreateReceiptDisplay();
		
		/// <summary>
		/// Create business card display factory.
		/// </summary>
		/// <returns>See summary.</returns>		
		INeatBusinessCardImageDisplay CreateBusinessCardDisplay();


		/// <summary>
		/// Create general document display factory.
		/// </summary>
		/// <returns>See summary.</returns>				
		INeatGeneralDocumentImageDisplay CreateGeneralDocumentDisplay();

		/// <summary>
		/// Create image reality display object.
		/// </summary>
		/// <param name="documentType">active document type.</param>
		/// <returns>image reality display object instance.</returns>
		/// <exception cref="System.ArgumentException">documentType is not defined in NeatDocumentType</exception>
		INeatDocumentImageDisplay CreateDisplay(NeatDocumentType documentType);
	};
}
