/*
 * Reads a whole file's bytes or a string's characters into an array and exposes them through
 * IDiffList as a count plus IComparable elements fetched by index. The data is captured once in
 * each constructor, so later changes to the file or string are not seen. DiffStateList holds one
 * DiffState slot per destination index and fills each slot only when it is first asked for.
 */
using System;
using System.IO;

namespace ElmeRen.SPI.Core.ML.Utilities.Strings.DiffEngine
{
    public class DiffList_BinaryFile : IDiffList
    {
        private byte[] _byteList;

        /// <summary>
        /// Diff helper class to perform a File diff 
        /// </summary>
        /// <param name="fileName">The name of the file</param>
        public DiffList_BinaryFile(string fileName)
        {
            FileStream fs                = null;
            BinaryReader br              = null;

            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The length is read once and narrowed to int, so a single ReadBytes call pulls in
                // the whole file.
                int fileLen = (int) fs.Length;

                br = new BinaryReader(fs);

                _byteList = br.ReadBytes(fileLen);
            }
            catch(Exception ex)
            {
                throw(ex);
            }
            finally
            {
                // This runs whether or not the read failed; the null checks cover a failure before
                // either object was created.
                if (br != null)
                {
                    br.Close();
                }

                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        public int Count()
        {
            return _byteList.Length;
        }

        public IComparable GetByIndex(int index)
        {
            // The byte is boxed, so callers compare elements by value through IComparable.
            return (IComparable) _byteList[index];
        }
    }

    public class DiffList_CharData : IDiffList
    {
        private char[] _charList;

        /// <summary>
        /// Diff helper class to perform a character diff 
        /// </summary>
        /// <param name="charData">The character data</param>
        public DiffList_CharData(string charData)
        {
            _charList = charData.ToCharArray();
        }

        public int Count()
        {
            return _charList.Length;
        }

        public IComparable GetByIndex(int index)
        {
            return (IComparable) _charList[index];
        }
    }

    class DiffStateList
    {
        private DiffState[] _array;

        public DiffStateList(int destCount)
        {
            _array = new DiffState[destCount];
        }

        public DiffState GetByIndex(int index)
        {
            DiffState ds = _array[index];

            // Slots start as null; the first request for an index creates and stores a DiffState,
            // so later calls with that index return the same object.
            if (ds == null)
            {
                ds = new DiffState();
                _array[index] = ds;
            }

            return ds;
        }
    }
}
