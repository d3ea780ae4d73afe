using System;
using System.Collections.Generic;
using System.IO;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	/// <summary>
	///  An application to keep a database of words that
	///  have little or no significance during
	///  document and text processing.
	/// </summary>
	[Serializable()]
	internal class StopWordHandler
	{
		// private data member
		private System.Collections.Generic.List<string> 
			_stopWords = new System.Collections.Generic.List<string>();

		// delegate method for dependancy injection
		private IsStopWordDelegate 
			_isStopWordDelegate;

		/// <summary>
		/// Initializes a new instance of the <see cref="StopWordHandler"/> class.
		/// </summary>
		public StopWordHandler()
		{
			// The default check is an exact match on the uppercased list; the constructors taking
			// a delegate replace it afterwards.
			_isStopWordDelegate = new IsStopWordDelegate(_isStopWord);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StopWordHandler"/> class.
		/// </summary>
		/// <param name="stopWords">The stop words.</param>
		public StopWordHandler(List<string> stopWords) : this()
		{
			// Words are uppercased before deduplication so that differently cased entries collapse
			// into one.
			_stopWords = new List<string>();
			foreach (string word in stopWords)
			{
				if(!_stopWords.Contains(word.ToUpper()))
					_stopWords.Add(word.ToUpper());
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StopWordHandler"/> class.
		/// </summary>
		/// <param name="stopWords">The stop words.</param>
		/// <param name="isStopWordDelegate">The delegate to check if the input parameter
		/// is a stop word.</param>
		public StopWordHandler(List<string> stopWords, IsStopWordDelegate isStopWordDelegate) 
			: this (stopWords)
		{
			_isStopWordDelegate = isStopWordDelegate;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StopWordHandler"/> class.
		/// </summary>
		/// <param name="reader">The text reader.</param>
		public StopWordHandler(TextReader reader) : this()
		{
			addWordsFromReader(reader);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StopWordHandler"/> class.
		/// </summary>
		/// <param name="reader">The text reader.</param>
		/// <param name="isStopWordDelegate">The delegate to check if the input parameter
		/// is a stop word.</param>
		public StopWordHandler(TextReader reader, IsStopWordDelegate isStopWordDelegate) 
			: this (reader)
		{
			_isStopWordDelegate = isStopWordDelegate;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StopWordHandler"/> class.
		/// </summary>
		/// <param name="fileStream">The file stream.</param>
		public StopWordHandler(FileStream fileStream) : this()
		{
			TextReader reader = new StreamReader(fileStream);
			addWordsFromReader(reader);
			// Closing the reader also closes the caller's FileStream.
			reader.Close();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StopWordHandler"/> class.
		/// </summary>
		/// <param name="fileStream">The file stream.</param>
		/// <param name="isStopWordDelegate">The delegate to check if the input parameter
		/// is a stop word.</param>
		public StopWordHandler(FileStream fileStream, IsStopWordDelegate isStopWordDelegate) 
			: this (fileStream)
		{
			_isStopWordDelegate = isStopWordDelegate;
		}

		/// <summary>
		/// Adds the words from text using the specified reader.
		/// </summary>
		/// <param name="reader">The text reader.</param>
		private void addWordsFromReader(TextReader reader)
		{
			// Replaces any existing list, so words from the reader are the only stop words.
			_stopWords = new List<string>();
			string result = null;
			do
			{
				result = reader.ReadLine();
				// The duplicate check runs on the raw line while the stored form is uppercased, so
				// lines differing only in case can be stored twice.
				if (result != null && !_stopWords.Contains(result))
					_stopWords.Add(result.ToUpper());
			} while (result != null);
		}
		
		/// <summary>
		/// Determins if the supplied word is a stop word.
		/// </summary>
		/// <param name="input">The input word.</param>
		/// <returns> <c>TRUE</c> if the input is a stop word; <c>FALSE</c> otherwise.</returns>
		public bool IsStopWord(string input)
		{
			// Input is uppercased before the delegate runs, so a custom delegate receives
			// uppercase terms and the uppercase list.
			return _isStopWordDelegate(_stopWords, input.ToUpper());
		}

		private bool _isStopWord(List<string> stopWords, string input)
		{
			return stopWords.Contains(input);
		}
				
		/// <summary>
		/// Adds a new stop word to the collection.
		/// </summary>
		/// <param name="input">The new stop word.</param>
			public void AddWord(string input)
		{
			// Stored uppercased to match the form IsStopWord looks up.
			string tmpInput = input.ToUpper();
			if (!_stopWords.Contains(tmpInput))
			{
				_stopWords.Add(tmpInput);
			}
		}

		/// <summary>
		/// Used to specify the delegate that will be used to determine if a word
		/// is a stop word.
		/// </summary>
		/// <param name="stopWords">Stop words to check.</param>
		/// <param name="term">The term.</param>
		/// <returns>TRUE if this is a stop word; others FALSE.</returns>
		public delegate bool IsStopWordDelegate(List<string> stopWords, string term);
	}
}
