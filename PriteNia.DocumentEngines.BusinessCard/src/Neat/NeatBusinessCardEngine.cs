/*
 * Turns a business card image into parsed fields: optional pre-processing, OCR, native re-zoning
 * of the recognized characters, then optional text processing. Every Process overload reduces its
 * input to bytes and ends in Process(byte[]). That method runs ReZoneText between recognition and
 * text processing, so both the text processor and the result see the re-zoned page rather than the
 * first OCR output. ReZoneText exchanges flat six-integer character records with
 * BusinessCardInterop and rebuilds the page through the OCR engine's page builder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

using PriteNia.Imaging;
using PriteNia.Imaging.Neat;
using PriteNia.OCR;
using PriteNia.Common;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	/// <summary>
	/// The result of processing a business card using the business card engine.
	/// </summary>
	public class NeatBusinessCardEngineResult : BusinessCardEngineResultBase<IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, INeatBusinessCardTextProcessorResult, INeatBusinessCardNameField, INeatBusinessCardAddressField, INeatBusinessCardCompanyField, INeatBusinessCardPhoneField, INeatBusinessCardEmailField, INeatBusinessCardWebsiteField>, INeatBusinessCardEngineResult
	{
		public NeatBusinessCardEngineResult(INeatBusinessCardTextProcessorResult textResult, IOCREnginePage ocrResult)
			: base(textResult, ocrResult)
		{ }
	}

	public class NeatBusinessCardEngine : BusinessCardEngineBase<INeatBusinessCardEngineResult, INeatBusinessCardImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, INeatBusinessCardTextProcessor, INeatBusinessCardTextProcessorResult, INeatBusinessCardNameParser, INeatBusinessCardNameField, INeatBusinessCardAddressParser, INeatBusinessCardAddressField, INeatBusinessCardCompanyParser, INeatBusinessCardCompanyField, INeatBusinessCardPhoneParser, INeatBusinessCardPhoneField, INeatBusinessCardEmailParser, INeatBusinessCardEmailField, INeatBusinessCardWebsiteParser, INeatBusinessCardWebsiteField>, INeatBusinessCardEngine
	{
		/// <summary>
		/// Process checks Imaging and TextProcessor for null, so either may be left null; the OCR
		/// engine is used on every call without a check.
		/// </summary>
		public NeatBusinessCardEngine(INeatBusinessCardImaging imaging, IOCREngine ocrEngine, INeatBusinessCardTextProcessor textProcessor)
			: base(imaging, ocrEngine, textProcessor)
		{
		}


		public override INeatBusinessCardEngineResult Process(byte[] image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			byte[] preProcessedImage = null;

			// Pre-process the image
			if (this.Imaging != null)
			{
				preProcessedImage = this.Imaging.Execute(image);
			}
			else
			{
				preProcessedImage = image;
			}

			// Do OCR on the image
			IOCREnginePage ocrPage = this.OCREngine.Recognize(preProcessedImage);
			// Replaces ocrPage through the ref parameter, so the text handed to the processor and
			// the page stored in the result both come from the native re-zoning.
			ReZoneText(ref ocrPage);

			// Process the text
			INeatBusinessCardTextProcessorResult textResult = new NeatBusinessCardTextProcessorResult();
			// With no text processor, the result still carries a default result whose six fields
			// are new empty field objects.
			if (this.TextProcessor != null)
			{
				textResult = this.TextProcessor.Process(ocrPage.Text);
			}

			// Create the result
			INeatBusinessCardEngineResult result = new NeatBusinessCardEngineResult(textResult, ocrPage);

			return result;
		}

		private void ReZoneText(ref IOCREnginePage ocrPage)
		{
			// Start interop code to get new zone output
			List<int> chars = new List<int>();
			// Packs each character as six consecutive ints: type, left, top, right, bottom, code.
			// The native call is given the character count, which is one sixth of the array
			// length.
			for (int n = 0; n < ocrPage.Characters.Count; n++)
			{
				chars.Add((int)ocrPage.Characters[n].Type);
				chars.Add(ocrPage.Characters[n].Bounds.Left);
				chars.Add(ocrPage.Characters[n].Bounds.Top);
				chars.Add(ocrPage.Characters[n].Bounds.Right);
				chars.Add(ocrPage.Characters[n].Bounds.Bottom);
				chars.Add(ocrPage.Characters[n].Code);
			}

			int[] charData = chars.ToArray();

			IntPtr ppFormattedCharData = IntPtr.Zero;
			IntPtr ppData = IntPtr.Zero;
			int iFormattedCharCount = 0;

			// On return, ppData points at the formatted characters in the same six-int layout,
			// iFormattedCharCount gives their number, and ppFormattedCharData holds the formatted
			// page text.
			NeatInteropWrapper.NeatInteropError ncr = BusinessCardInterop.Instance.ncBuildFormattedText(
				ocrPage.Image,
				ocrPage.Image.Length,
				charData,
				ocrPage.Characters.Count,
				ref ppData,
				ref iFormattedCharCount,
				ref ppFormattedCharData);

			//handle error condition
			BusinessCardInterop.Instance.HandleInteropError(ncr);

			// End interop code
			IOCREnginePageBuilder pageBuilder = this.OCREngine.PageBuilder;
			// The page builder comes from the OCR engine, so it is reset before the new text and
			// characters are added.
			pageBuilder.Reset();
			pageBuilder.SetPageData(BusinessCardInterop.Instance.GetString(ppFormattedCharData, true), ocrPage.Image);

			IntPtr pWork = ppData;
			int iType = 0;
			int iLeft = 0, iTop = 0, iRight = 0, iBottom = 0;
			int iCharCode = 0;
			// Each record is read four bytes per field, so record i starts 24 times i bytes after
			// ppData. Edges become width and height: left 10, top 20, right 50, bottom 35 gives a
			// 40 by 15 rectangle at (10, 20).
			for (int i = 0; i < iFormattedCharCount; i++)
			{
				iType = Marshal.ReadInt32(pWork);
				pWork = (IntPtr)((long)pWork + Marshal.SizeOf(typeof(int)));
				iLeft = Marshal.ReadInt32(pWork);
				pWork = (IntPtr)((long)pWork + Marshal.SizeOf(typeof(int)));
				iTop = Marshal.ReadInt32(pWork);
				pWork = (IntPtr)((long)pWork + Marshal.SizeOf(typeof(int)));
				iRight = Marshal.ReadInt32(pWork);
				pWork = (IntPtr)((long)pWork + Marshal.SizeOf(typeof(int)));
				iBottom = Marshal.ReadInt32(pWork);
				pWork = (IntPtr)((long)pWork + Marshal.SizeOf(typeof(int)));
				iCharCode = Marshal.ReadInt32(pWork);
				pWork = (IntPtr)((long)pWork + Marshal.SizeOf(typeof(int)));

				//add to character list
				pageBuilder.AddCharacter((char)iCharCode, (global::PriteNia.OCR.CharacterType)iType, new Rectangle(iLeft, iTop, iRight - iLeft, iBottom - iTop));
			}

			//free up ppData result
			BusinessCardInterop.Instance.ncFreeMemory(ppData);

			//set and build ocr page
			ocrPage = pageBuilder.BuildPage();
		}

		public INeatBusinessCardEngineResult Process(INeatImage image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			return this.Process(image.ImageData);
		}

		public override INeatBusinessCardEngineResult Process(Image image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			// Only BMP, JPEG, PNG and TIFF raw formats pass. A bitmap created in memory rather
			// than decoded from such data has a different raw format and raises
			// InvalidDataException.
			if (image.RawFormat.Guid != ImageFormat.Bmp.Guid &&
					image.RawFormat.Guid != ImageFormat.Jpeg.Guid &&
					image.RawFormat.Guid != ImageFormat.Png.Guid &&
					image.RawFormat.Guid != ImageFormat.Tiff.Guid)
			{
				throw new InvalidDataException("The provided data is an unsupported image format.");
			}

			using (MemoryStream memoryStream = new MemoryStream())
			{
				image.Save(memoryStream, image.RawFormat);
				return this.Process(memoryStream.ToArray());
			}
		}

		public override INeatBusinessCardEngineResult Process(IOCREnginePage ocrPage)
		{
			if (ocrPage == null)
			{
				throw new ArgumentNullException("ocrPage");
			}

			// Starts again from the page's stored image, so pre-processing and OCR run again and
			// the page's existing characters are not reused.
			return this.Process(ocrPage.Image);
		}
	}
}
