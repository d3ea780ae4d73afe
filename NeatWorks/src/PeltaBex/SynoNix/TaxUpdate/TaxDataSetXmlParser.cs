/*
 * Converts a TaxDataSet to and from XML. Parse reads the version from the root, then each TaxForm
 * under TaxForms. Helpers build each form's instructions keyed by year, its categories keyed by
 * id, and each category's previous names and yearly info keyed by year. Compose writes the same
 * shape through matching helpers, and both sides share the tag constants. Lookups use
 * GetElementsByTagName, which searches all descendants and not only direct children, so the
 * element order Compose writes matters to Parse.
 */
using System.Collections.Generic;
using System.Xml;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxDataSetXmlParser : ITaxDataSetParser
    {
        #region xml tags

        /// <summary>
        /// Parse and Compose share these names. Renaming one changes the format and stops files
        /// already written from being read.
        /// </summary>
        private const string NEATWORKS_TAX_DATA_TAG = "NeatWorksTaxData";

        private const string VERSION_TAG = "Version";

        private const string TAX_FORMS_TAG = "TaxForms";
        private const string TAX_FORM_TAG = "TaxForm";
        private const string ID_ATTRIBUTE = "Id";
        private const string NAME_TAG = "Name";
        private const string DESCRIPTION_TAG = "Description";
        private const string INSTRUCTION_LINKS_TAG = "InstructionLinks";
        private const string INSTRUCTIONS_TAG = "Instructions";
        private const string YEAR_ATTRIBUTE = "Year";
        private const string URI_TAG = "Uri";

        private const string CATEGORIES_TAG = "Categories";
        private const string CATEGORY_TAG = "Category";
        private const string PREVIOUS_NAMES_TAG = "PreviousNames";
        private const string PREVIOUS_NAME_TAG = "PreviousName";

        private const string TXFID_TAG = "TxfId";
        private const string TXFFORMATID_TAG = "TxfFormatId";
        private const string EXPORTSIGN_TAG = "ExportSign";

        private const string SPECIFIC_YEAR_INFO_TAG = "SpecificYearlyInfo";
        private const string YEAR_INFO_TAG = "YearInfo";
        private const string LINE_TAG = "Line";
        private const string TIP_TAG = "Tip";

        #endregion xml tags

        public TaxDataSet Parse(string xml)
        {
            var set = new TaxDataSet();

            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            // With no resolver, DTDs and external entities are not fetched during loading.
            xmlDocument.LoadXml(xml);

            XmlElement root = xmlDocument.DocumentElement;
            if (root == null)
                return set;

            // Takes the first Version descendant; Compose writes it as the root's first child. A
            // missing element gives a NullReferenceException.
            set.Version = new System.Version(root.GetElementsByTagName(VERSION_TAG)[0].InnerText);

            // TaxForms is required; without it, ChildNodes is read from a null node and throws.
            XmlNode taxFormsNode = root.GetElementsByTagName(TAX_FORMS_TAG)[0];
            // Every child must be an element, or the cast fails on something like a comment node.
            // LoadXml drops whitespace between elements by default, so indented files still load.
            foreach (XmlElement taxFormElement in taxFormsNode.ChildNodes)
            {
                // Name takes the first Name descendant. That is the form's own name only because
                // it comes before the Categories block, whose categories carry Name elements too.
                // A missing Id attribute yields an empty string, and int.Parse then throws
                // FormatException.
                var form = new TaxForm
                {
                    Id = int.Parse(taxFormElement.GetAttribute(ID_ATTRIBUTE)),
                    Name = taxFormElement.GetElementsByTagName(NAME_TAG)[0].InnerText,
                    Description = taxFormElement.GetElementsByTagName(DESCRIPTION_TAG)[0].InnerText
                };

                form.Instructions = GetInstructionsForForm(form.Id, taxFormElement);
                form.Categories = GetCategoriesForForm(form.Id, taxFormElement);

                // Assigning through the indexer means a repeated form Id keeps the last form
                // instead of throwing.
                set.Forms[form.Id] = form;
            }

            return set;
        }

        /// <summary>
        /// Builds one form's instructions keyed by year. InstructionLinks must exist, and a
        /// repeated Year keeps the last link.
        /// </summary>
        private static IDictionary<int, TaxFormInstructions> GetInstructionsForForm(int taxFormId, XmlElement taxFormElement)
        {
            var result = new Dictionary<int, TaxFormInstructions>();

            XmlNode linksNode = taxFormElement.GetElementsByTagName(INSTRUCTION_LINKS_TAG)[0];

            foreach (XmlElement instructionElement in linksNode.ChildNodes)
            {
                var instructions = new TaxFormInstructions
                {
                    TaxFormId = taxFormId,
                    Year = int.Parse(instructionElement.GetAttribute(YEAR_ATTRIBUTE)),
                    Uri = instructionElement.GetElementsByTagName(URI_TAG)[0].InnerText,
                };
                result[instructions.Year] = instructions;
            }

            return result;
        }

        /// <summary>
        /// Builds categories keyed by Id, giving each one the owning form's id, because the XML
        /// only nests categories inside their form.
        /// </summary>
        private static IDictionary<int, TaxCategory> GetCategoriesForForm(int taxFormId, XmlElement taxFormElement)
        {
            var result = new Dictionary<int, TaxCategory>();

            XmlNode categoriesNode = taxFormElement.GetElementsByTagName(CATEGORIES_TAG)[0];

            foreach (XmlElement categoryElement in categoriesNode.ChildNodes)
            {
                // TxfId, TxfFormatId and ExportSign must each be present and hold an integer such
                // as "-1"; a missing element throws NullReferenceException.
                var category = new TaxCategory
                {
                    Id = int.Parse(categoryElement.GetAttribute(ID_ATTRIBUTE)),
                    Name = categoryElement.GetElementsByTagName(NAME_TAG)[0].InnerText,
                    TaxFormId = taxFormId,
                    TxfId = int.Parse(categoryElement.GetElementsByTagName(TXFID_TAG)[0].InnerText),
                    TxfFormatId = int.Parse(categoryElement.GetElementsByTagName(TXFFORMATID_TAG)[0].InnerText),
                    ExportSign = int.Parse(categoryElement.GetElementsByTagName(EXPORTSIGN_TAG)[0].InnerText)
                };
                category.PreviousNames = GetPreviousNamesForCategory(category.Id, categoryElement);
                category.YearSpecificInfo = GetYearlyInfoForCategory(category.Id, categoryElement);

                // A repeated category Id within one form keeps the last category.
                result[category.Id] = category;
            }

            return result;
        }

        private static IList<string> GetPreviousNamesForCategory(
            int categoryId, XmlElement categoryElement)
        {
            var result = new List<string>();

            XmlNode previousNamesNode = categoryElement.GetElementsByTagName(PREVIOUS_NAMES_TAG)[0];

            // A missing PreviousNames block gives an empty list, so files without it still load.
            // Each child's text becomes one name, kept in file order.
            if (previousNamesNode != null)
            {
                foreach (XmlElement previousNameElement in previousNamesNode.ChildNodes)
                {
                    result.Add(previousNameElement.InnerText);
                }
            }

            return result;
        }

        private static IDictionary<int, TaxCategoryYearSpecificInfo> 
            GetYearlyInfoForCategory(int categoryId, XmlElement categoryElement)
        {
            var result = new Dictionary<int, TaxCategoryYearSpecificInfo>();

            XmlNode specificYearInfoNode = 
                categoryElement.GetElementsByTagName(SPECIFIC_YEAR_INFO_TAG)[0];

            // SpecificYearlyInfo must exist even when empty. Each YearInfo needs a Year attribute
            // plus Line and Tip children.
            foreach (XmlElement yearInfoElement in specificYearInfoNode.ChildNodes)
            {
                var yearInfo = new TaxCategoryYearSpecificInfo
                {
                    TaxCategoryId = categoryId,
                    Year = int.Parse(yearInfoElement.GetAttribute(YEAR_ATTRIBUTE)),
                    LineInfo = yearInfoElement.GetElementsByTagName(LINE_TAG)[0].InnerText,
                    Tip = yearInfoElement.GetElementsByTagName(TIP_TAG)[0].InnerText
                };
                // Keyed by year, which lets GetFormPrefix test for a lone 2005 entry. A repeated
                // Year keeps the last entry.
                result[yearInfo.Year] = yearInfo;
            }

            return result;
        }
        
        /// <summary>
        /// Builds a fresh document: the declaration, the NeatWorksTaxData root, the Version text,
        /// then one TaxForm per form in dictionary enumeration order. It returns the result as a
        /// string and leaves storage to the caller.
        /// </summary>
        public string Compose(TaxDataSet taxDataSet)
        {
            var xmlDoc = new XmlDocument();

            XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = xmlDoc.CreateElement(NEATWORKS_TAX_DATA_TAG);
            // DocumentElement is still null here, and InsertBefore with a null reference node
            // appends. So the declaration becomes the first child and the root follows it.
            xmlDoc.InsertBefore(xmlDeclaration, xmlDoc.DocumentElement);
            xmlDoc.AppendChild(root);

            if (xmlDoc.DocumentElement == null)
            {
                throw new System.Exception("DocumentElement property was null.");
            }

            // Version.ToString writes only the defined parts, e.g. Version(1, 2, 3) gives "1.2.3",
            // which Parse reads back as the same version.
            root.AppendChild(GetTextValueNode(xmlDoc, VERSION_TAG, taxDataSet.Version.ToString()));
            
            var taxFormsElement = xmlDoc.CreateElement(TAX_FORMS_TAG);
            root.AppendChild(taxFormsElement);
            
            foreach (TaxForm taxForm in taxDataSet.Forms.Values)
            {
                taxFormsElement.AppendChild(GetTaxFormElement(xmlDoc, taxForm));
            }

            return xmlDoc.InnerXml;
        }

        /// <summary>
        /// Writes the Id attribute, Name, Description, InstructionLinks, then Categories. Name must
        /// stay ahead of Categories for Parse's first-match lookup.
        /// </summary>
        private static XmlNode GetTaxFormElement(XmlDocument xmlDoc, TaxForm form)
        {
            var element = xmlDoc.CreateElement(TAX_FORM_TAG);

            element.SetAttribute(ID_ATTRIBUTE, form.Id.ToString());
            element.AppendChild(GetTextValueNode(xmlDoc, NAME_TAG, form.Name));
            element.AppendChild(GetTextValueNode(xmlDoc, DESCRIPTION_TAG, form.Description));

            var linksElement = xmlDoc.CreateElement(INSTRUCTION_LINKS_TAG);
            element.AppendChild(linksElement);
            // A null Instructions or Categories dictionary throws here. Parse always fills both.
            foreach (TaxFormInstructions instructions in form.Instructions.Values)
            {
                linksElement.AppendChild(GetTaxFormInstructionElement(xmlDoc, instructions));
            }

            var categoriesElement = xmlDoc.CreateElement(CATEGORIES_TAG);
            element.AppendChild(categoriesElement);
            foreach (TaxCategory category in form.Categories.Values)
            {
                categoriesElement.AppendChild(GetTaxCategoryElement(xmlDoc, category));
            }

            return element;
        }

        private static XmlNode GetTaxFormInstructionElement(XmlDocument xmlDoc, TaxFormInstructions instructions)
        {
            var element = xmlDoc.CreateElement(INSTRUCTIONS_TAG);

            element.SetAttribute(YEAR_ATTRIBUTE, instructions.Year.ToString());

            element.AppendChild(GetTextValueNode(xmlDoc, URI_TAG, instructions.Uri));

            return element;
        }

        /// <summary>
        /// Children go in this order: Name, TxfId, TxfFormatId, ExportSign, SpecificYearlyInfo,
        /// PreviousNames. PreviousNames is always written, even when empty.
        /// </summary>
        private static XmlNode GetTaxCategoryElement(XmlDocument xmlDoc, TaxCategory category)
        {
            var element = xmlDoc.CreateElement(CATEGORY_TAG);

            element.SetAttribute(ID_ATTRIBUTE, category.Id.ToString());

            element.AppendChild(GetTextValueNode(xmlDoc, NAME_TAG, category.Name));
            element.AppendChild(GetTextValueNode(xmlDoc, TXFID_TAG, category.TxfId.ToString()));
            element.AppendChild(GetTextValueNode(xmlDoc, TXFFORMATID_TAG, category.TxfFormatId.ToString()));
            element.AppendChild(GetTextValueNode(xmlDoc, EXPORTSIGN_TAG, category.ExportSign.ToString()));

            var yearlyInfoElement = xmlDoc.CreateElement(SPECIFIC_YEAR_INFO_TAG);
            element.AppendChild(yearlyInfoElement);
            foreach (TaxCategoryYearSpecificInfo yearlyInfo in category.YearSpecificInfo.Values)
            {
                yearlyInfoElement.AppendChild(GetTaxCategoryYearSpecificInfoElement(xmlDoc, yearlyInfo));
            }

            var previousNamesElement = xmlDoc.CreateElement(PREVIOUS_NAMES_TAG);
            element.AppendChild(previousNamesElement);
            foreach (string previousName in category.PreviousNames)
            {
                previousNamesElement.AppendChild(
                    GetTextValueNode(xmlDoc, PREVIOUS_NAME_TAG, previousName));
            }

            return element;
        }

        private static XmlNode GetTaxCategoryYearSpecificInfoElement(
            XmlDocument xmlDoc, TaxCategoryYearSpecificInfo info)
        {
            var element = xmlDoc.CreateElement(YEAR_INFO_TAG);

            element.SetAttribute(YEAR_ATTRIBUTE, info.Year.ToString());

            element.AppendChild(GetTextValueNode(xmlDoc, LINE_TAG, info.LineInfo));
            element.AppendChild(GetTextValueNode(xmlDoc, TIP_TAG, info.Tip));

            return element;
        }
        
        /// <summary>
        /// Holding the value in a text node makes characters such as &lt; and &amp; come out
        /// escaped rather than as markup.
        /// </summary>
        private static XmlElement GetTextValueNode(XmlDocument xmlDoc, string tag, string value)
        {
            XmlElement element = xmlDoc.CreateElement(tag);

            XmlText text = xmlDoc.CreateTextNode(value);
            element.AppendChild(text);

            return element;
        }
    }
}
