/*
 * Tests Serialization<T> and the string helpers. It covers the round trip in all three modes, the
 * byte form of Plain mode on a stream, regex escaping, the number check, taking lines around a
 * position, and repairing the www part of a host name.
 */
using System;
using System.IO;
using ElmeRen.Core.Utilities;
using Xunit;

namespace Libraries.Tests
{
	/// <summary>
	/// Marked Serializable and given public fields so that every serialization mode can write and
	/// read it.
	/// </summary>
	[Serializable]
	public class Sample
	{
		public string Name;
		public int Count;
	}

	public class CoreUtilitiesTests
	{
		[Theory]
		[InlineData(SerializationMode.XML)]
		[InlineData(SerializationMode.Binary)]
		[InlineData(SerializationMode.Plain)]
		public void SerializeRoundTrip(SerializationMode mode)
		{
			string text = Serialization<Sample>.Serialize(new Sample { Name = "Receipt", Count = 3 }, mode);
			Sample back = Serialization<Sample>.Deserialize(text, mode);
			Assert.Equal("Receipt", back.Name);
			Assert.Equal(3, back.Count);
		}

		[Fact]
		public void PlainIsUtf16TextThatReadsBackFromAStream()
		{
			Stream stream = new MemoryStream();
			Serialization<Sample>.Serialize(new Sample { Name = "Config" }, ref stream, SerializationMode.Plain);
			byte[] bytes = ((MemoryStream)stream).ToArray();
			// '<' followed by a zero byte is UTF-16 in little-endian order, with nothing before
			// the first character.
			Assert.Equal((byte)'<', bytes[0]);
			Assert.Equal(0, bytes[1]);
			Assert.Equal("Config", Serialization<Sample>.Deserialize(new MemoryStream(bytes), SerializationMode.Plain).Name);
		}

		[Fact]
		public void StringHelpers()
		{
			Assert.Equal("a\\.b\\*", StringUtils.SanitizeForRegex("a.b*"));
			Assert.True(StringUtils.IsNumber("12.50"));
			Assert.False(StringUtils.IsNumber("twelve"));
			string text = "one\r\ntwo\r\nthree\r\nfour";
			// Takes one line above and one line below the line holding the position of "two".
			Assert.Equal("one\r\ntwo\r\nthree", StringUtils.GetSurroundingLines(text, text.IndexOf("two"), 1, 1, StringSplitOptions.None));
			// Takes the line at the position of "three" and one line below it.
			Assert.Equal("three\r\nfour", StringUtils.GetLinesBelow(text, text.IndexOf("three"), 1, StringSplitOptions.None));
		}

		[Fact]
		public void UrlFixes()
		{
			Assert.Equal("www.example.com", StringParse.checkForMissingWWW("ww.example.com"));
			Assert.Equal("www.example.com", StringParse.checkForMissingPeriod("wwwexample.com"));
		}
	}
}
