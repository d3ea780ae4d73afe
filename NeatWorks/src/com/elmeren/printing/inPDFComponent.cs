/*
 * Builds one PDF from a list of image files and merges several PDFs into one output file.
 */
using System.Collections;

namespace com.elmeren.printing
{
    internal interface inPDFComponent
    {
        void CreatePDFFromImages(ArrayList imageNames, string pdfFileName);
        void MergePDFFiles(ArrayList pdfFiles, string outputPDFFile);
    }
}
