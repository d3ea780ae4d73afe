/*
 * Holds one image's raw bytes alongside the Guid that identifies it, as input for thumbnail
 * generation.
 */
using System;

namespace MiraTro.Components.Imaging {
    public class ImageToProcess : IImageToProcess {

        public Guid Id { get; private set; }
        public byte[] ImageData { get; set; }

        public ImageToProcess(Guid id, byte[] imagedata) {
            Id = id;
            ImageData = imagedata;
		}
	}
}
