/*
 * Prints an ActiveReports document page by page as bitmaps, then prints a list of image files, one
 * per sheet. Each report page is drawn into a bitmap at the lower of the device resolution and the
 * configured PrintingResolution. The part that fits the paper width is sent to the printer. A
 * landscape page wider than the paper goes out over several sheets, with isSamePage and src
 * carrying the next slice's offset. OnQueryPageSettings picks each sheet's orientation from the
 * current report page, and once all report pages are out, counter steps through imageNames.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using DataDynamics.ActiveReports;

namespace com.elmeren.printing
{
    internal class ccPrintDocument : PrintDocument
    {
        /// <summary>
        /// Set by the caller before printing; when null, only the image files are printed.
        /// </summary>
        public ActiveReport oGridReport;
        private Bitmap b;
        private readonly ArrayList imageNames;
        /// <summary>
        /// counter indexes the next image file; reportCounter indexes the current report page and
        /// stays put while its slices are printed.
        /// </summary>
        private int counter, reportCounter;
        private bool isSamePage;
        private Rectangle src;
        // Page bitmaps are freed when printing ends: the printer reads them only as each page ends.
        private readonly ArrayList printedBitmaps = new ArrayList();

        public ccPrintDocument(ArrayList imageNames)
        {
            this.imageNames = imageNames;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Reset so the same document can be printed again from the start.
            counter = 0;
            reportCounter = 0;
            b = null;
            base.OnBeginPrint(e);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            foreach (Bitmap printedBitmap in printedBitmaps)
            {
                printedBitmap.Dispose();
            }
            printedBitmaps.Clear();
        }

        /// <summary>
        /// Draws the src part of the page bitmap at the page's corner, at its size in inches (page
        /// units are hundredths of an inch). The part is drawn as a bitmap of its own. Mono prints
        /// every page on the paper the job starts with, upright (a job started landscape comes out
        /// of CUPS with its later pages turned), and takes no page's own orientation: there a
        /// landscape page is turned onto the paper, as printers print landscape.
        /// </summary>
        private void DrawSlice(Graphics g, Bitmap page, Rectangle src, float dpix, float dpiy)
        {
            Bitmap slice = page.Clone(src, page.PixelFormat);
            printedBitmaps.Add(slice);
            // Saving and restoring the graphics state keeps the rotation from carrying over to
            // later drawing on this page.
            GraphicsState state = g.Save();
            // "Mono.Runtime" is a type present only under Mono, so the turn is applied only there.
            if (Type.GetType("Mono.Runtime") != null && oGridReport.Document.Pages[reportCounter].Orientation ==
                DataDynamics.ActiveReports.Document.PageOrientation.Landscape)
            {
                // Moving down by the paper height and turning -90 degrees lays the landscape slice
                // along the portrait sheet.
                g.TranslateTransform(0, DefaultPageSettings.PaperSize.Height);
                g.RotateTransform(-90);
            }
            // A 1056-pixel slice at 96 dpi draws 1100 units wide, i.e. 11 inches.
            g.DrawImage(slice, new RectangleF(0, 0, src.Width*100f/dpix, src.Height*100f/dpiy));
            g.Restore(state);
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            // Image-file sheets, and any sheet after the report pages run out, are portrait.
            // Slices of one wide page keep its orientation because reportCounter advances only
            // after the last slice.
            if (counter == 0 && oGridReport != null && reportCounter < oGridReport.Document.Pages.Count)
            {
                if (oGridReport.Document.Pages[reportCounter].Orientation == 
                    DataDynamics.ActiveReports.Document.PageOrientation.Landscape)
                {
                    e.PageSettings.Landscape = true;
                }
                else
                {
                    e.PageSettings.Landscape = false;
                }
            }
            else
            {
                e.PageSettings.Landscape = false;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            try
            {
                base.OnPrintPage(e);
                if (counter == 0 && oGridReport != null && reportCounter < oGridReport.Document.Pages.Count)
                {
                    // Report page sizes are used as inches: bitmap pixels are inches times dpi.
                    float pageHeight = oGridReport.Document.Pages[reportCounter].Height;
                    float pageWidth = oGridReport.Document.Pages[reportCounter].Width;
                    float paperWidth;
                    if (e.PageSettings.Landscape)
                    {
                        // PaperSize is in hundredths of an inch; the float division keeps the
                        // fraction, e.g. 850 gives 8.5.
                        paperWidth = e.PageSettings.PaperSize.Height/100f;
                    }
                    else
                    {
                        paperWidth = e.PageSettings.PaperSize.Width/100f;
                    }
		    
                    // The configured resolution caps the device's: a 600 dpi printer with the
                    // default 96 renders at 96.
                    string s = MiraTro.Components.Config.ConfigFileManager.getValue("PrintingResolution", "96");
                    int res = int.Parse(s);
                    float dpix = e.Graphics.DpiX < res ? e.Graphics.DpiX : res;
                    float dpiy = e.Graphics.DpiY < res ? e.Graphics.DpiY : res;

                    if (isSamePage)
                    {
                        int x = src.X + src.Width;
                        // The next slice starts where the last ended and takes a full paper width
                        // or whatever is left. A 20-inch page at 96 dpi (1920 px) on 11-inch paper
                        // gives a first slice of 1056 and a second of 864, and then the page is
                        // done.
                        src = new Rectangle(x, 0, (pageWidth*dpix - x > paperWidth*dpix ? (int) (paperWidth*dpix) : (int) (pageWidth*dpix) - x),
                                            (int) (pageHeight*dpiy));

                        DrawSlice(e.Graphics, b, src, dpix, dpiy);
                        if (pageWidth*dpix - x <= paperWidth*dpix)
                        {
                            reportCounter++;
                            isSamePage = false;
                            // The page bitmap is queued for disposal only after its last slice.
                            printedBitmaps.Add(b);
                            if (reportCounter%100 == 0) // garbage collection adaptation
                                GC.Collect();
                        }
                        else
                        {
                            isSamePage = true;
                        }
                    }
                    else
                    {
                        b = new Bitmap((int) (pageWidth*dpix), (int) (pageHeight*dpiy));
                        b.SetResolution(dpix, dpiy);

                        var r = new RectangleF(0, 0, pageWidth, pageHeight);

                        Graphics tmpGr = Graphics.FromImage(b);
                        tmpGr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        // The white fill gives the page an opaque background before the report
                        // draws onto it.
                        tmpGr.FillRectangle(Brushes.White, new Rectangle(0, 0, b.Width, b.Height));
                        oGridReport.Document.Pages[reportCounter].Draw(tmpGr, r);
                        src = new Rectangle(0, 0, pageWidth*dpix > paperWidth*dpix ? (int) (paperWidth*dpix) : (int) (pageWidth*dpix), (int) (pageHeight*dpiy));
                        DrawSlice(e.Graphics, b, src, dpix, dpiy);
                        tmpGr.Dispose();

                        // Only landscape pages continue onto further sheets; a portrait page wider
                        // than the paper is printed only up to the paper width.
                        if ((pageWidth > paperWidth) && e.PageSettings.Landscape)
                        {
                            isSamePage = true;
                        }
                        else
                        {
                            reportCounter++;
                            isSamePage = false;
                            printedBitmaps.Add(b);

                            if (reportCounter%100 == 0) // garbage collection adaptation
                                GC.Collect();
                        }
                    } // end of if
                    // More sheets follow unless both report pages and image files are exhausted;
                    // the next call then takes the image-file branch because reportCounter has
                    // reached the page count.
                    if (reportCounter == oGridReport.Document.Pages.Count && imageNames.Count == 0)
                    {
                        e.HasMorePages = false;
                    }
                    else
                    {
                        e.HasMorePages = true;
                    }
                    return;
                }
                // Each image file is loaded, drawn at the top-left corner and disposed within the
                // same call.
                var b1 = (Bitmap)Image.FromFile((string)imageNames[counter++]);
                e.Graphics.DrawImage(b1,0,0);
                b1.Dispose();

                if (counter == imageNames.Count)
                {
                    e.HasMorePages = false;
                }
                else
                {
                    e.HasMorePages = true;
                }
            }
            catch(Exception ex)
            {
                // The inner exception's message is logged when there is one, and the exception is
                // rethrown to the printing caller.
                Console.WriteLine(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                throw;
            }
        }
    }
}
