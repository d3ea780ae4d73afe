using System;
using System.Text.RegularExpressions;

namespace PriteNia.DocumentEngines.Receipt.Neat
{
    /// <summary>
    /// The expense category found on a receipt, with its display name as text.
    /// </summary>
    public class NeatReceiptExpenseCategoryField : ReceiptExpenseCategoryField, INeatReceiptExpenseCategoryField
    {
        private NeatReceiptExpenseCategory m_category;

        public NeatReceiptExpenseCategoryField()
            : this(NeatReceiptExpenseCategory.None, string.Empty, 0.0f)
        {
        }

        public NeatReceiptExpenseCategoryField(NeatReceiptExpenseCategory category, string text, float confidence)
            : base(text, confidence)
        {
            m_category = category;
        }

        public NeatReceiptExpenseCategory Category
        {
            get { return m_category; }
            set { m_category = value; }
        }
    }

    /// <summary>
    /// Infers the expense category from the words a receipt uses: the category whose words occur
    /// most often wins, an earlier category winning a tie. The text is left as it is, since the
    /// total and tax parsers still need all of it.
    /// </summary>
    public class NeatReceiptExpenseCategoryParser : ReceiptExpenseCategoryParserBase<INeatReceiptExpenseCategoryField>, INeatReceiptExpenseCategoryParser
    {
        #region Category words

        private static readonly CategoryWords[] m_categories = new[]
        {
            new CategoryWords(NeatReceiptExpenseCategory.Airline, "Airline", @"AIRLINES?|AIRWAYS|AIR LINES|FLIGHT|BOARDING|PASSENGER|E-?TICKET|BAGGAGE"),
            new CategoryWords(NeatReceiptExpenseCategory.Car_Rental, "Car Rental", @"CAR RENTAL|RENT A CAR|RENTAL AGREEMENT|VEHICLE RENTAL|MILEAGE OUT"),
            new CategoryWords(NeatReceiptExpenseCategory.Lodging_Hotel, "Lodging", @"HOTEL|MOTEL|INN|SUITES|RESORT|LODGE|ROOM CHARGE|ROOM RATE|FOLIO|NIGHTS?|CHECK-?OUT"),
            new CategoryWords(NeatReceiptExpenseCategory.Taxi, "Taxi", @"TAXI|CAB|MEDALLION|LIMO(USINE)?"),
            new CategoryWords(NeatReceiptExpenseCategory.Transportation, "Transportation", @"TRAIN|RAIL(WAY)?|TRANSIT|METRO|SUBWAY|BUS FARE|FERRY|TOLL|PARKING"),
            new CategoryWords(NeatReceiptExpenseCategory.Fuel_Auto, "Fuel", @"FUEL|GASOLINE|UNLEADED|DIESEL|GALLONS?|GAL|LITRES?|PUMP|OIL CHANGE|AUTO ?SERVICE"),
            new CategoryWords(NeatReceiptExpenseCategory.Meals_Restaurants, "Meals", @"RESTAURANT|CAFE|COFFEE|GRILL|DINER|BISTRO|PIZZA|BURGER|KITCHEN|TIP|GRATUITY|SERVER|TABLE|GUESTS?|BREAKFAST|LUNCH|DINNER"),
            new CategoryWords(NeatReceiptExpenseCategory.Entertainment, "Entertainment", @"CINEMA|THEATER|THEATRE|MOVIES?|MUSEUM|CONCERT|ADMISSION|BOWLING"),
            new CategoryWords(NeatReceiptExpenseCategory.Postal_Shipping, "Postage", @"POSTAL|POST OFFICE|POSTAGE|SHIPPING|COURIER|TRACKING|PARCEL|PRIORITY MAIL"),
            new CategoryWords(NeatReceiptExpenseCategory.Phone_Telecom, "Telephone", @"TELECOM|WIRELESS|CELLULAR|PHONE BILL|LONG DISTANCE|MINUTES USED"),
            new CategoryWords(NeatReceiptExpenseCategory.Utilties, "Utilities", @"UTILITY|UTILITIES|ELECTRIC(ITY)?|KWH|WATER BILL|SEWER|NATURAL GAS")
        };

        #endregion

        public NeatReceiptExpenseCategoryParser()
        {
        }

        /// <summary>
        /// Parse the receipt text for its expense category.
        /// </summary>
        /// <param name="text">The receipt text</param>
        /// <param name="cleanInput">Not used: no text is taken out</param>
        /// <returns>The category found; None with empty text and no confidence otherwise</returns>
        public override INeatReceiptExpenseCategoryField Parse(ref string text, bool cleanInput)
        {
            INeatReceiptExpenseCategoryField field = new NeatReceiptExpenseCategoryField();
            if (string.IsNullOrEmpty(text))
                return field;

            int bestCount = 0;
            foreach (CategoryWords category in m_categories)
            {
                int count = Regex.Matches(text, @"(?<![A-Z])(" + category.Pattern + @")(?![A-Z])", RegexOptions.IgnoreCase).Count;
                if (count > bestCount)
                {
                    bestCount = count;
                    field.Category = category.Category;
                    field.Text = category.Name;
                }
            }

            // One word is a weak hint; each further word makes the category surer.
            if (bestCount > 0)
                field.Confidence = bestCount / (bestCount + 1.0f);

            return field;
        }

        private class CategoryWords
        {
            public CategoryWords(NeatReceiptExpenseCategory category, string name, string pattern)
            {
                Category = category;
                Name = name;
                Pattern = pattern;
            }

            public NeatReceiptExpenseCategory Category { get; private set; }
            public string Name { get; private set; }
            public string Pattern { get; private set; }
        }
    }
}
