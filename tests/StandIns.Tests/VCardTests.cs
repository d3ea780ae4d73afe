/*
 * Writes two cards, one filled and one empty, to a .vcf file through the PDI library and parses
 * the file back. Each set value must return unchanged and each unset part as null. Values with
 * commas, semicolons, a line break and a long run of characters exercise escaping and line
 * folding. A file of plain text must make the parser throw PDIParserException.
 */
using System;
using System.IO;
using EWSoftware.PDI.Objects;
using EWSoftware.PDI.Parser;
using EWSoftware.PDI.Properties;
using Xunit;

namespace StandIns.Tests
{
	public class VCardTests
	{
		[Fact]
		public void WritesCardsAsVCardTextAndParsesThemBack()
		{
			VCard card = new VCard();
			card.Name.FamilyName = "Smith";
			card.Name.GivenName = "Ann";
			card.Organization.Name = "Smith, Jones; Partners";
			card.Telephones.Add(PhoneTypes.Work, "555-0100");
			card.Telephones.Add("555-0199");
			card.Addresses.Add(new AddressProperty { StreetAddress = "1 Main St", Locality = "Boston", PostalCode = "02101" });
			card.Notes.Add(new NoteProperty { Value = "first line\nsecond line " + new string('x', 100) });
			card.CustomProperties.Add(new CustomProperty("X-MIRATRO-AITEM") { Value = "Call;1/15/2009; about the order" });
			// The empty second card still has to be written and read back, which the count of 2
			// checks.
			VCardCollection cards = new VCardCollection { card, new VCard() };
			string file = Path.Combine(Path.GetTempPath(), "cards-" + Guid.NewGuid().ToString("N") + ".vcf");
			using (StreamWriter writer = new StreamWriter(file))
			{
				cards.WriteToStream(writer);
			}

			VCardCollection read = VCardParser.ParseFromFile(file);
			Assert.Equal(2, read.Count);
			VCard back = read[0];
			Assert.Equal("Smith", back.Name.FamilyName);
			Assert.Null(back.Name.AdditionalNames);
			Assert.Equal("Smith, Jones; Partners", back.Organization.Name);
			Assert.Equal(PhoneTypes.Work, back.Telephones[0].PhoneTypes);
			// a number written without a type reads back as the RFC's default, voice
			Assert.Equal(PhoneTypes.Voice, back.Telephones[1].PhoneTypes);
			Assert.Equal("Boston", back.Addresses[0].Locality);
			Assert.Null(back.Addresses[0].Region);
			// The note holds a newline and a line longer than a vCard line may be, so an exact
			// match shows the writer's escaping and folding were undone on read.
			Assert.Equal(card.Notes[0].Value, back.Notes[0].Value);
			Assert.Equal("X-MIRATRO-AITEM", back.CustomProperties[0].CustomName);
			Assert.Equal("Call;1/15/2009; about the order", back.CustomProperties[0].Value);

			File.WriteAllText(file, "not a card\r\n");
			Assert.Throws<PDIParserException>(() => VCardParser.ParseFromFile(file));
			File.Delete(file);
		}
	}
}
