/*
 * Describes a document with images: image manager, IDs, modified date, sample and image flags, and
 * a visual display populate call.
 */
using System;
using com.elmeren.documents.image;
using com.elmeren.utilities;

namespace com.elmeren.documents
{
    internal interface IDocumentWithImage
    {
        ccDocumentImageManager DocumentImageManager { get; set; }
        bool IsSample { get; }
        ccID UserID { get; set; }
        ccID ID { get; set; }
        DateTime DateModified { get; set; }
        bool HasImage { get; }
        void populateVisualDisplay();
    }
}
