/*
 * Disposable in-memory image. It loads from a file path, a single page of a file, raw bytes, a
 * stream or an Image. Crop, resize, rotate, zoom, binarize, enhance and format conversion all
 * return void, so each one changes this same object rather than producing a new one. It can then
 * be written to a path or a stream, or returned as a new Image, in a chosen format. Read-only
 * properties report its bytes, dimensions, resolutions, bit depth, format, compression level,
 * blank-page state, page index and page number.
 */
using System;
using System.Drawing;
using System.IO;

namespace PriteNia.Imaging.Neat
{
    public interface INeatImage : IDisposable
    {
        byte[] ImageData {
            get;
        }
        
        int Height {
            get;
        }

        int Width {
            get;
        }

        Size Size {
            get;
        }

        int HorizontalResolution {
            get;
        }

        int VerticalResolution {
            get;
        }

        int BitDepth {
            get;
        }

        NeatImageFormat ImageFormat {
            get;
        }

        int CompressionLevel {
            get;
        }

        bool IsBlankPage {
            get;
        }

        int PageIndex {
            get;
        }

        int PageNumber {
            get;
        }

        void Crop();
        void Crop(Rectangle cropRegion);
        void Resize(int width, int height);
        void Rotate(double rotationAngle);
        void Rotate(ImageRotation rotation, int slope);
        void Zoom(double zoomFactor);
        void Binarize();
        void Enhance();
        void Load(string imagePath);
        void LoadPage(string imagePath, int pageIndex);
        void Load(byte[] imageData);
        void Load(Stream imageStream);
        void Load(Image image);
        void Convert(NeatImageFormat desiredFormat);
        void Save(string imagePath, NeatImageFormat desiredFormat);
        void Save(Stream imageStream, NeatImageFormat desiredFormat);
        Image Save(NeatImageFormat desiredFormat);
    }
}
