/*
 * Creates display builders for each document type, each built with a default NeatImagingFactory.
 */
using System;
using PriteNia.Common;

namespace PriteNia.Imaging.Neat
{
    public class NeatDocumentImageDisplayFactory : INeatDocumentImageDisplayFactory
    {
        public INeatReceiptImageDisplay CreateReceiptDisplay()
        {
            return new NeatReceiptImageDisplay();
        }

        public INeatBusinessCardImageDisplay CreateBusinessCardDisplay()
        {
            return new NeatBusinessCardImageDisplay();
        }

        public INeatGeneralDocumentImageDisplay CreateGeneralDocumentDisplay()
        {
            return new NeatGeneralDocumentImageDisplay();
        }

        /// <summary>
        /// Any and GeneralDocument both produce the general document display; every other value
        /// throws NotSupportedException. Each call returns a new instance.
        /// </summary>
        public INeatDocumentImageDisplay CreateDisplay(NeatDocumentType documentType)
        {
            switch (documentType)
            {
                case NeatDocumentType.Any:
                case NeatDocumentType.GeneralDocument:
                    return CreateGeneralDocumentDisplay();
                case NeatDocumentType.BusinessCard:
                    return CreateBusinessCardDisplay();
                case NeatDocumentType.Receipt:
                    return CreateReceiptDisplay();
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
