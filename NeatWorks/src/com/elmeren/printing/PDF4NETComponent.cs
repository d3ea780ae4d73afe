/*
 * Implements inPDFComponent with the PDF4NET library. It builds a PDF from image files, one page
 * per image, and merges existing PDF files into a single output file.
 */
using System;
using System.Drawing;
using System.Collections;
using O2S.Components.PDF4NET;
using System.Windows.Forms;
using com.elmeren.printing;
using com.elmeren.utilities;

namespace com.elmeren.printing
{
    internal class PDF4NETComponent : inPDFComponent
    {
        public void CreatePDFFromImages(ArrayList imageNames, string pdfFileName)
        {
            #region Retained for legacy
            PDFDocument oDocument = new PDFDocument();
            foreach (string img in imageNames)
            {
                PDFPage oPage = oDocument.AddPage();

                // Each page is sized to the image's pixel width and height, so a 800x600 image
                // gives an 800x600 page. The image is disposed right after drawing, before the
                // next file is opened.
                Image myImage = Image.FromFile(img);
                oPage.Width = myImage.Width;
                oPage.Height = myImage.Height;
                oPage.Canvas.DrawImage(myImage, 0, 0, oPage.Width, oPage.Height, 0, O2S.Components.PDF4NET.Graphics.Shapes.KeepAspectRatio.Xmid_YmidMeet);
                myImage.Dispose();
            }

            // Nothing is written until every image has been added, so the output file appears only
            // after the whole loop completes.
            oDocument.SaveToFile(pdfFileName);
            oDocument.Dispose();
            GC.Collect();
            #endregion
            
        }

        public void MergePDFFiles(ArrayList pdfFiles, string outputPDFFile)
        {
            #region Retained for legacy

            // Copies the ArrayList into a string array because MergeFiles takes an array; an
            // element that is not a string throws InvalidCastException in the foreach.
            string [] files = new string[pdfFiles.Count];

            int iCount=0;
            foreach (string file in pdfFiles)
            {
                files[iCount++]=file;
            }
                
            O2S.Components.PDF4NET.PDFFile.PDFFile.MergeFiles(outputPDFFile, files);
            #endregion
            
        }
    }

}
