/*
 * Reads training patterns one at a time from a binary or text stream, tracking how many of the
 * records announced in the header have been read. The binary layout is an Int32 record count, then
 * for each record an Int32 input count and an Int32 output count followed by that many floats. The
 * text layout is a header line "records inputs outputs" and two lines per record, inputs then
 * outputs, with the counts fixed by the header. Callers loop on EOF and Read, and can call Reset
 * to go over the data again.
 */
using System;
using System.IO;

namespace ElmeRen.SPI.Core.ML.NN.Data
{
    /// <summary>
    /// Defines a generic data pattern reader.
    /// </summary>
    public class DataPatternReader : IDisposable
    {
        private StreamReader _sReader;
        private BinaryReader _binaryReader;
        private int _recordCount = 0;
        /// <summary>
        /// Number of records read so far; EOF compares it with _recordCount.
        /// </summary>
        private int _recordPtr = 0;
        
        /// <summary>
        /// In text mode these are set once from the header; in binary mode each record overwrites
        /// them.
        /// </summary>
        private int _inputCount;
        private int _outputCount;
        private bool _binaryMode = true;

        public DataPatternReader(Stream input, bool binaryMode)
        {
            _binaryMode = binaryMode;

            if (_binaryMode)
            {
                _binaryReader = new BinaryReader(input);
                // Only the count is read here; per-record sizes come with each record.
                _recordCount = _binaryReader.ReadInt32();
            }
            else
            {
                _sReader = new StreamReader(input);
                ReadTextHeader();
            }
        }

        public DataPatternReader(string filePath, bool binaryMode)
            : this(new FileStream(filePath, FileMode.Open, FileAccess.Read), binaryMode) { }

        private void ReadTextHeader()
        {
			string input = _sReader.ReadLine();
			// Splits on spaces with empty entries removed, so repeated spaces are harmless;
			// numbers parse with the current culture.
			string[] splits = input.Split(new string[] {" "}, StringSplitOptions.RemoveEmptyEntries);
            _recordCount = Convert.ToInt32(splits[0]);
            _inputCount = Convert.ToInt32(splits[1]);
            _outputCount = Convert.ToInt32(splits[2]);
        }

        /// <summary>
        /// Is the data pattern reader situated at the "End Of File", or the end
        /// of the data pattern stream?
        /// </summary>
        public bool EOF
        {
            // Judged by the header count, not by the stream position.
            get { return _recordPtr == _recordCount; }
        }

        /// <summary>
        /// Gets the number of The record count.
        /// </summary>
        public int RecordCount
        {
            get { return _recordCount; }
        }

        /// <summary>
        /// Reads the next data pattern from the stream.
        /// </summary>
        /// <returns></returns>
        public DataPattern Read()
        {
            if (this.EOF)
            {
                throw new EndOfStreamException("End of data pattern stream.");
            }

            // The pointer moves before parsing, so a record that fails to parse still counts as
            // read.
            _recordPtr++;

            if (_binaryMode)
            {
                return ReadBinary();
            }
            else
            {
                return ReadText();
            }
        }

        private DataPattern ReadText()
        {
            DataPattern result = new DataPattern();
			string input = _sReader.ReadLine();
			string[] splitInputs = input.Split(new string[] {" "}, StringSplitOptions.RemoveEmptyEntries);
			input = _sReader.ReadLine();
			string[] splitOutputs = input.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            // Only the first _inputCount tokens are used; a line with fewer tokens throws
            // IndexOutOfRangeException.
            for (int i = 0; i < _inputCount; i++)
            {
				result.InputValues.Add(Convert.ToSingle(splitInputs[i]));
            }

            for (int i = 0; i < _outputCount; i++)
            {
				result.OutputValues.Add(Convert.ToSingle(splitOutputs[i]));
            }
            return result;
        }

        private DataPattern ReadBinary()
        {
            _inputCount = _binaryReader.ReadInt32();
            _outputCount = _binaryReader.ReadInt32();
            DataPattern data = new DataPattern();
            for (int i = 0; i < _inputCount; i++)
            {
                data.InputValues.Add(_binaryReader.ReadSingle());
            }
            for (int i = 0; i < _outputCount; i++)
            {
                data.OutputValues.Add(_binaryReader.ReadSingle());
            }
            return data;
        }

        /// <summary>
        /// Resets the data pattern reader to the beginning of the stream.
        /// </summary>
        public void Reset()
        {
            if (_binaryMode)
            {
                // Only a seekable stream is rewound; otherwise only the pointer below is reset.
                if (_binaryReader != null && _binaryReader.BaseStream.CanSeek)
                {
                    _binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);
                    _recordCount = _binaryReader.ReadInt32();
                }
            }
            else
            {
                if (_sReader != null && _sReader.BaseStream.CanSeek)
                {
                    _sReader.BaseStream.Seek(0, SeekOrigin.Begin);
                    // A fresh StreamReader discards any text the old one had buffered past the
                    // seek point.
                    _sReader = new StreamReader(_sReader.BaseStream);
                    ReadTextHeader();
                }
            }
            _recordPtr = 0;
        }

        /// <summary>
        /// Closing either reader also closes the underlying stream.
        /// </summary>
        public void Close()
        {
            if (_binaryReader != null)
            {
                _binaryReader.Close();
            }
            
            if (_sReader != null)
            {
                _sReader.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
