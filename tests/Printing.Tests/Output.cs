using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Text;

namespace Printing.Tests
{
    /// <summary>
    /// Reads the jobs' output back: report documents as text, PDF files through pdftotext (printed
    /// ones through OCR), the newest file the CUPS-PDF printer wrote, and screenshots of the display.
    /// </summary>
    internal static class Output
    {
        public static string NewFile(string extension)
        {
            return Path.Combine(App.Folder, "out-" + Guid.NewGuid().ToString("N").Substring(0, 8) + extension);
        }

        /// <summary>The text of a rendered report document.</summary>
        public static string Text(DataDynamics.ActiveReports.Document.Document document)
        {
            string file = NewFile(".txt");
            new TextExport().Export(document, file);
            return File.ReadAllText(file);
        }

        /// <summary>The report a form holds in a private field.</summary>
        public static ActiveReport ReportOf(Form form, string field)
        {
            return (ActiveReport)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static string Pdf(string file)
        {
            return Run("pdftotext", "-layout \"" + file + "\" -");
        }

        public static int PdfPages(string file)
        {
            return int.Parse(Regex.Match(Run("pdfinfo", "\"" + file + "\""), @"Pages:\s+(\d+)").Groups[1].Value);
        }

        /// <summary>
        /// The text of a printed PDF, whose pages are images (printing sends each page as an image):
        /// each page rendered by pdftoppm (at the 200 dpi reports are printed at) and read by tesseract,
        /// which turns a page first where it lies on its side (a landscape page printed turned).
        /// </summary>
        public static string PrintedText(string file)
        {
            string text = "";
            for (int page = 1; page <= PdfPages(file); page++)
            {
                string image = NewFile("");
                Run("pdftoppm", "-r 200 -f " + page + " -l " + page + " -singlefile -png \"" + file + "\" \"" + image + "\"");
                text += Run("tesseract", "\"" + image + ".png\" - --psm 1");
            }
            return text;
        }

        /// <summary>Words of an HTML or RTF file, without the markup.</summary>
        public static string Markup(string file)
        {
            string text = File.ReadAllText(file);
            text = Regex.Replace(text, "<[^>]*>", " ");
            text = Regex.Replace(text, @"\\[a-z]+-?\d* ?|[{}]", " ");
            return System.Net.WebUtility.HtmlDecode(text);
        }

        /// <summary>
        /// The PDF the CUPS-PDF printer writes for a job printed after 'since' (into ~/PDF of the
        /// user's home in the password file, not $HOME), waiting for the printer to finish.
        /// </summary>
        public static string Printed(DateTime since)
        {
            string folder = Path.Combine(Run("sh", "-c \"getent passwd $(id -u) | cut -d: -f6\"").Trim(), "PDF");
            long lastLength = -1;
            for (int i = 0; i < 90; i++)
            {
                System.Threading.Thread.Sleep(1000);
                if (!Directory.Exists(folder))
                    continue;
                FileInfo newest = new DirectoryInfo(folder).GetFiles("*.pdf")
                    .Where(f => f.LastWriteTime >= since.AddSeconds(-1)).OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
                if (newest == null)
                    continue;
                // written out when its size stays the same for a second
                if (newest.Length > 0 && newest.Length == lastLength)
                    return newest.FullName;
                lastLength = newest.Length;
            }
            throw new Exception("The printer wrote no PDF into " + folder);
        }

        public static void Screenshot(string name)
        {
            string folder = Environment.GetEnvironmentVariable("PRINTING_SCREENSHOTS");
            if (string.IsNullOrEmpty(folder))
                return;
            Application.DoEvents();
            Run("import", "-window root \"" + Path.Combine(folder, name + ".png") + "\"");
        }

        private static string Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
