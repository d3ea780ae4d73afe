/*
 * Holds a list of stop words and answers whether a word is one, matching case-insensitively
 * because every stored word and every query is upper-cased. Words can come from a list, from a
 * TextReader or FileStream with one word per line, or from AddWord, and each of these skips
 * duplicates. The membership test is a replaceable delegate that receives the stored upper-case
 * list and the upper-cased word.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElmeRen.SPI.Core.ML.NLP
{
    [Serializable]
    public class StopWordHandler
    {
        /// <summary>
        /// Represents the signature of a method which determines if a word is a stopword.
        /// The first parameter is the List<string> of stopwords, the second
        /// as the word to check.
        /// </summary>
        public delegate bool IsStopWordDelegate(List<string> stopWords, string term);

        /// <summary>
        /// Defaults to _isStopWord; the constructors that take a delegate first run the chained
        /// constructor and then replace it.
        /// </summary>
        private IsStopWordDelegate _isStopWordDelegate;

        private List<string> _stopWords = new List<string>();

        public StopWordHandler()
        {
            _isStopWordDelegate = new IsStopWordDelegate(_isStopWord);
        }

        public StopWordHandler(List<string> stopWords)
            : this()
        {
            _stopWords = new List<string>();
            foreach (string stopWord in stopWords)
            {
                string upperWord = stopWord.ToUpper();
                if (!_stopWords.Contains(upperWord))
                {
                    _stopWords.Add(upperWord);
                }
            }
        }

        public StopWordHandler(List<string> stopWords, IsStopWordDelegate isStopWordDelegate)
            : this(stopWords)
        {
            _isStopWordDelegate = isStopWordDelegate;
        }

        public StopWordHandler(TextReader reader)
            : this()
        {
            addWordsFromReader(reader);
        }

        public StopWordHandler(TextReader reader, IsStopWordDelegate isStopWordDelegate)
            : this(reader)
        {
            _isStopWordDelegate = isStopWordDelegate;
        }

        public StopWordHandler(FileStream fileStream)
            : this()
        {
            // Closing the StreamReader also closes the FileStream that was passed in.
            TextReader reader = new StreamReader(fileStream);
            addWordsFromReader(reader);
            reader.Close();
        }

        public StopWordHandler(FileStream fileStream, IsStopWordDelegate isStopWordDelegate)
            : this(fileStream)
        {
            _isStopWordDelegate = isStopWordDelegate;
        }

        private void addWordsFromReader(TextReader reader)
        {
            // Replaces any earlier list; lines are upper-cased but not trimmed, so surrounding
            // spaces stay part of the word.
            _stopWords = new List<string>();
            string word = null;
            do
            {
                word = reader.ReadLine();
                if (word != null && !_stopWords.Contains(word.ToUpper()))
                {
                    _stopWords.Add(word.ToUpper());
                }
            } while (word != null);
        }

        private bool _isStopWord(List<string> stopWords, string input)
        {
            return stopWords.Contains(input);
        }

        public bool IsStopWord(string input)
        {
            // Upper-casing here matches the stored form, so a custom delegate always gets
            // upper-case input.
            return _isStopWordDelegate(_stopWords, input.ToUpper());
        }

        public void AddWord(string input)
        {
            string upperInput = input.ToUpper();
            if (!_stopWords.Contains(upperInput))
            {
                _stopWords.Add(upperInput);
            }
        }
    }
}
