/*
 * Feeds short business card texts to NeatBusinessCardTextProcessor and checks which line each
 * field is taken from: phone, fax and mobile by their labels, address parts, company, title and
 * web address. Each case puts neighbouring lines beside the one under test, so a rule has to
 * choose between plausible candidates rather than take the only line present.
 */
using PriteNia.DocumentEngines.BusinessCard.Neat;
using Xunit;

namespace Engines.Tests
{
    /// <summary>
    /// The business card parsing rules, on card text.
    /// </summary>
    public class BusinessCardRuleTests
    {
        private static INeatBusinessCardTextProcessorResult Parse(params string[] lines)
        {
            // The processor gets one string with CRLF between lines.
            return new NeatBusinessCardTextProcessor().Process(string.Join("\r\n", lines));
        }

        [Theory]
        [InlineData("Phone 217.555.0142", "217.555.0142")]
        [InlineData("Tel: +1 217 555 0142", "+1 217 555 0142")]
        [InlineData("Office (217) 555-0142 ext. 12", "(217) 555-0142 ext. 12")]
        public void PhoneFormsAreRead(string line, string expected)
        {
            // Fax and mobile stay the same in every case, so the changing primary line must not
            // take their values.
            var result = Parse("John Doe", line, "Fax: 217-555-0143", "Mobile 217 555 0199");

            Assert.Equal(expected, result.Phone.PrimaryPhone.Text);
            Assert.Equal("217-555-0143", result.Phone.Fax.Text);
            Assert.Equal("217 555 0199", result.Phone.Mobile.Text);
        }

        [Theory]
        [InlineData("123 Main Street, Suite 400", "Springfield, IL 62704", "Springfield", "IL", "62704")]
        [InlineData("200 Bay Street", "Toronto, ON M5J 2J5", "Toronto", "ON", "M5J2J5")]
        public void AddressFormsAreRead(string street, string cityLine, string city, string state, string postalCode)
        {
            var result = Parse("John Doe", "Doe Consulting LLC", street, cityLine);

            // Only the text before the comma is required at the start of Street1, so a kept suite
            // part still passes.
            Assert.StartsWith(street.Split(',')[0], result.Address.Street1.Text);
            Assert.Equal(city, result.Address.City.Text);
            Assert.Equal(state, result.Address.State.Text);
            // The Canadian code is expected without its inner space: "M5J 2J5" gives "M5J2J5".
            Assert.Equal(postalCode, result.Address.PostalCode.Text);
            Assert.Equal("Doe Consulting LLC", result.Company.Text);
        }

        [Fact]
        public void APoBoxAddressOnOneLineIsNotTakenForTheCompany()
        {
            // Street, city, state and code on one line, with no company line at all.
            var result = Parse("John Doe", "PO Box 1234 Springfield, IL 62704");

            Assert.Equal("PO Box 1234", result.Address.Street1.Text);
            Assert.Equal("Springfield", result.Address.City.Text);
            // No company found gives an empty string, not null.
            Assert.Equal("", result.Company.Text);
        }

        [Fact]
        public void ATitleWithACompanyWordStaysTheTitle()
        {
            // "Officer" sits in the title line and "LLC" in the next one; each must go to its own
            // field.
            var result = Parse("Dana Whitfield", "Chief Technology Officer", "Brightline Robotics LLC", "dana@brightline-robotics.com");

            Assert.Equal("Chief Technology Officer", result.Name.Title.Text);
            Assert.Equal("Brightline Robotics LLC", result.Company.Text);
        }

        [Theory]
        [InlineData("https://www.acmewidgets.com", "http://www.acmewidgets.com")]
        [InlineData("www.acmeone.com", "http://www.acmeone.com")]
        public void WebAddressesKeepTheirDomain(string line, string expected)
        {
            var result = Parse("John Doe", line, "123 Main Street", "Springfield, IL 62704");

            // Both https and bare www forms are expected back as http plus the domain.
            Assert.Equal(expected, result.Website.Text);
        }
    }
}
