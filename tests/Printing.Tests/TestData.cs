/*
 * Seeds the database and the program's objects with known data and holds the expected values the
 * tests compare against. AddTaxCategories inserts form rows, then two rows per category from the
 * Categories iterator, naming each with its form's short name and a category name. Create files
 * the receipts, documents and contacts through the program's own containers, looks up vendor and
 * expense category ids in the list manager, and attaches images that ReceiptImage writes into
 * App.Folder. Receipt carries one expected receipt, with its date in TaxYear and a derived sales
 * tax.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.documents;
using com.elmeren.documents.lineitem;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.utilities.interfaces;
using MiraTro.Components.Database;
using Xunit;

namespace Printing.Tests
{
    /// <summary>
    /// The data the jobs print: the tax forms and tax categories (which the program gets from its
    /// tax update), and receipts, documents and contacts made through the screens.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// Tax forms by id (the seed rows hold form 1, Schedule A); none of the ids the US setup
        /// hides (8, 9, 11, 13, 14, 15).
        /// </summary>
        private static readonly Dictionary<int, string> Forms = new Dictionary<int, string>
        {
            { 2, "Schedule B" }, { 3, "Schedule C" }, { 4, "Schedule D" }, { 5, "Schedule E" }, { 6, "Schedule F" },
            { 7, "Form 1040" }, { 10, "Form 2106" }, { 12, "Form 2441" }, { 16, "Form 3903" }, { 17, "Form 8829" },
            { 18, "Form 8839" }, { 19, "Form 8863" }, { 20, "Form W-2G" }
        };

        /// <summary>The tax categories the forms print, by form; the named ones carry receipts.</summary>
        public static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            { -2382, "Real estate taxes" }, { -2377, "Interest income" }, { -2371, "Dividend income" },
            { -2427, "Sales and services" }, { -2385, "Stock sale" }, { -2451, "Rents received" },
            { -2724, "Sales of livestock" }, { -2723, "Educator expenses" }, { -2469, "Travel while away" },
            { -2479, "Child care" }, { -2481, "Moving transportation" }, { -2483, "Home insurance" },
            { -2489, "Adoption fees" }, { -2494, "Tuition" }, { -2496, "Gambling winnings" }
        };

        /// <summary>
        /// Yields (category id, form id) pairs. Ranges are inclusive, so -2421..-2404 yields 18
        /// ids, and no id is yielded twice. Form 1 is not a Forms key, and every other form id here
        /// is one. Every receipt's tax category is among these ids and is a Names key; of the Names
        /// keys, -2371 is the only one no receipt uses.
        /// </summary>
        private static IEnumerable<KeyValuePair<int, int>> Categories()
        {
            foreach (int id in new[] { -2373, -2374, -2376, -2378, -2379, -2380, -2381, -2382 })
                yield return Pair(id, 1);
            for (int id = -2421; id <= -2404; id++)
                yield return Pair(id, 1);
            foreach (int id in new[] { -2377, -2371, -2372 })
                yield return Pair(id, 2);
            foreach (int id in new[] { -2388, -2499, -2500 })
                yield return Pair(id, 3);
            for (int id = -2450; id <= -2422; id++)
                yield return Pair(id, 3);
            foreach (int id in new[] { -2384, -2385 })
                yield return Pair(id, 4);
            for (int id = -2467; id <= -2451; id++)
                yield return Pair(id, 5);
            for (int id = -2758; id <= -2724; id++)
                yield return Pair(id, 6);
            foreach (int id in new[] { -2723, -2386 })
                yield return Pair(id, 7);
            for (int id = -2478; id <= -2468; id++)
                yield return Pair(id, 10);
            foreach (int id in new[] { -2370, -2479, -2480 })
                yield return Pair(id, 12);
            foreach (int id in new[] { -2481, -2482 })
                yield return Pair(id, 16);
            for (int id = -2488; id <= -2483; id++)
                yield return Pair(id, 17);
            for (int id = -2493; id <= -2489; id++)
                yield return Pair(id, 18);
            foreach (int id in new[] { -2494, -2495 })
                yield return Pair(id, 19);
            for (int id = -2498; id <= -2496; id++)
                yield return Pair(id, 20);
        }

        private static KeyValuePair<int, int> Pair(int id, int form)
        {
            return new KeyValuePair<int, int>(id, form);
        }

        /// <summary>
        /// The tax forms and categories, as the tax update would have put them into the database.
        /// </summary>
        public static void AddTaxCategories()
        {
            // Each form's name and description get the same text.
            foreach (var form in Forms)
                Execute("INSERT INTO TAXFORM (TAXFORMID, TAXFORMNAME, TAXFORMDESCRIPTION) VALUES (@Id, @Name, @Description)",
                    Parameter.New("@Id", form.Key), Parameter.New("@Name", form.Value), Parameter.New("@Description", form.Value));

            foreach (var category in Categories())
            {
                // named as the tax update names them: the form's short name, "::", the category
                string name;
                // Ids without a name get one from the id's absolute value, so -2404 becomes
                // "Category 2404".
                if (!Names.TryGetValue(category.Key, out name))
                    name = "Category " + (-category.Key);
                // Form 1 ids take "Schedule A"; any other form id must be a Forms key or the
                // indexer throws KeyNotFoundException. For example, -2469 on form 10 becomes "Frm.
                // 2106::Travel while away".
                name = (category.Value == 1 ? "Schedule A" : Forms[category.Value]).Replace("Schedule", "Sch.").Replace("Form", "Frm.") + "::" + name;
                Execute("INSERT INTO TAXSCHEDULELOOKUP_SYSTEM (TAXSCHEDULEID, NRTAXPREPCATEGORYNAME) VALUES (@Id, @Name)",
                    Parameter.New("@Id", category.Key), Parameter.New("@Name", name));
                // Ties the category to its form; the other two ids are 0 and the export sign is 1.
                Execute("INSERT INTO TAXSCHEDULEINFO (TAXSCHEDULEID, TAXFORMID, TXFCATEGORYID, TXFRECORDFORMATID, EXPORTSIGN) VALUES (@Id, @Form, 0, 0, 1)",
                    Parameter.New("@Id", category.Key), Parameter.New("@Form", category.Value));
            }
        }

        private static void Execute(string sql, params Parameter[] parameters)
        {
            // Each statement runs on its own with no transaction, so an exception from
            // ExecuteNonQuery reaches the caller and leaves earlier rows in place.
            var command = new NeatCommand(sql, DBConnection.GetConnection());
            command.Parameters.AddRange(parameters);
            command.ExecuteNonQuery();
        }

        /// <summary>The first login: a name and the US as tax country.</summary>
        public static void AnswerFirstLogin(Form form)
        {
            // Only the two name boxes are filled before OK is clicked.
            Dialogs.Find<TextBox>(form, "txtFirstName").Text = "Pat";
            Dialogs.Find<TextBox>(form, "txtLastName").Text = "Printer";
            Dialogs.Click(form, "OK");
        }

        /// <summary>One receipt per tax form, each filed under one of the named tax categories.</summary>
        public static readonly Receipt[] Receipts =
        {
            new Receipt(-2382, "Acme Hardware", "Utilities", 120.00m, 2, 3),
            new Receipt(-2377, "Blue Diner", "Meals", 45.10m, 3, 4),
            new Receipt(-2427, "City Hotel", "Lodging", 210.00m, 4, 5),
            new Receipt(-2385, "Acme Hardware", "Postage", 900.00m, 5, 6),
            new Receipt(-2451, "Blue Diner", "Telephone", 60.00m, 6, 7),
            new Receipt(-2724, "City Hotel", "Fuel", 75.50m, 7, 8),
            new Receipt(-2723, "Acme Hardware", "Postage", 150.00m, 8, 9),
            new Receipt(-2469, "Blue Diner", "Meals", 80.00m, 9, 10),
            new Receipt(-2479, "City Hotel", "Entertainment", 500.00m, 10, 11),
            new Receipt(-2481, "Acme Hardware", "Transportation", 300.00m, 11, 12),
            new Receipt(-2483, "Blue Diner", "Utilities", 95.00m, 12, 13),
            new Receipt(-2489, "City Hotel", "Airline", 2000.00m, 1, 14),
            new Receipt(-2494, "Acme Hardware", "Airline", 1000.00m, 2, 15),
            new Receipt(-2496, "Blue Diner", "Entertainment", 250.00m, 3, 16)
        };

        /// <summary>
        /// Receipt dates, the receipt folder's period and the tests' date criteria all use this
        /// year.
        /// </summary>
        public const int TaxYear = 2009;

        public static readonly string[] Documents = { "Lease agreement", "Warranty card" };
        /// <summary>
        /// Each inner array is first name, last name and company, the order Create reads them in;
        /// ActiveScreenTests looks for index 1, the last name.
        /// </summary>
        public static readonly string[][] Contacts = { new[] { "Ada", "Lovelace", "Analytical Engines" }, new[] { "Grace", "Hopper", "Compilers Inc" } };

        /// <summary>
        /// An expected receipt whose fields are all readonly; the constructor places its month and
        /// day in TaxYear.
        /// </summary>
        internal sealed class Receipt
        {
            public readonly int TaxCategory;
            public readonly string Vendor, ExpenseCategory;
            public readonly decimal Amount;
            public readonly DateTime Date;
            /// <summary>
            /// 5% of Amount, rounded to cents. Decimal Math.Round rounds midpoints to even, so
            /// 45.10 gives 2.255, which becomes 2.26, and 75.50 gives 3.775, which becomes 3.78.
            /// Create stores this same value, so reports and expectations agree.
            /// </summary>
            public decimal SalesTax { get { return Math.Round(Amount * 0.05m, 2); } }

            public Receipt(int taxCategory, string vendor, string expenseCategory, decimal amount, int month, int day)
            {
                TaxCategory = taxCategory;
                Vendor = vendor;
                ExpenseCategory = expenseCategory;
                Amount = amount;
                // DateTime throws ArgumentOutOfRangeException for a month or day outside the
                // calendar.
                Date = new DateTime(TaxYear, month, day);
            }
        }

        /// <summary>
        /// Files the receipts into a receipt folder, the documents into a document folder and the
        /// contacts, as the program's own objects, and saves them.
        /// </summary>
        public static void Create()
        {
            // Vendor and expense category texts are turned into list ids by GetIDByValue before
            // being set on the line items.
            ccList vendors = ccObjectManager.getListManager().getList(enumObjectTypes.VendorNameId);
            ccList categories = ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId);

            var folder = new ccExpenseReport(enumObjectTypes.ExpenseReport);
            folder.ERName = "Tax year " + TaxYear;
            // The folder's period runs from the first to the last day of TaxYear, so every receipt
            // date falls inside it.
            folder.setValue("StartPeriod", new DateTime(TaxYear, 1, 1));
            folder.setValue("EndPeriod", new DateTime(TaxYear, 12, 31));
            foreach (Receipt receipt in Receipts)
            {
                // Each receipt becomes one document of the folder whose line item holds vendor,
                // category, tax category, total and sales tax.
                acDocument document = folder.createDocument();
                document.setValue("DocDate", receipt.Date);
                acLineItem line = document.getLineItem();
                line.setValue("VendorNameId", vendors.GetIDByValue(receipt.Vendor, true).ToInt());
                line.setValue("ExpenseCategoryId", categories.GetIDByValue(receipt.ExpenseCategory, true).ToInt());
                line.setValue("TaxScheduleId", receipt.TaxCategory);
                line.setValue("TotalAmount", receipt.Amount);
                line.setValue("SalesTax", receipt.SalesTax);
                // the first two receipts have a scanned image each
                if (receipt == Receipts[0] || receipt == Receipts[1])
                    ((IDocumentWithImage)document).DocumentImageManager.getNewImageData().setImageBuffer(File.ReadAllBytes(ReceiptImage(receipt.Vendor)), false);
            }
            // Nothing is saved until every document and image has been attached.
            folder.save();

            var documentFolder = new ccDigitalDocContainer();
            foreach (string name in Documents)
                documentFolder.createDocument().getLineItem().setValue("DocTitle", name);
            // Each document title goes on its own document's line item, and the container is saved
            // once.
            documentFolder.save();

            foreach (string[] name in Contacts)
            {
                var contact = new ccContact();
                contact.getLineItem().setValue("FirstName", name[0]);
                contact.getLineItem().setValue("LastName", name[1]);
                contact.getLineItem().setValue("Company", name[2]);
                // Each contact is saved on its own.
                contact.save();
            }
        }

        /// <summary>A receipt-like scan: white paper with the vendor and amount.</summary>
        public static string ReceiptImage(string text)
        {
            // A new GUID keeps every scan file name unique. The file remains in App.Folder, and
            // its path is returned for the caller to read.
            string file = Path.Combine(App.Folder, "scan-" + Guid.NewGuid().ToString("N") + ".png");
            using (var image = new Bitmap(850, 1100))
            using (var graphics = Graphics.FromImage(image))
            using (var font = new Font("DejaVu Sans", 36))
            {
                // 850 × 1100 pixels at 200 dpi is 4.25 × 5.5 inches.
                image.SetResolution(200, 200);
                graphics.Clear(Color.White);
                graphics.DrawString(text, font, Brushes.Black, 60, 80);
                // The border is inset 20 pixels on every side: 20 + 810 + 20 = 850 wide and 20 +
                // 1060 + 20 = 1100 high.
                graphics.DrawRectangle(Pens.Black, 20, 20, 810, 1060);
                image.Save(file, ImageFormat.Png);
            }
            return file;
        }
    }
}
