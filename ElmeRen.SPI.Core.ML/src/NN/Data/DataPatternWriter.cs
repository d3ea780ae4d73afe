/*
 * Writes training patterns in the binary or text layout DataPatternReader expects, keeping the
 * header's record count current after every record. Each write seeks back to offset 0, rewrites
 * the header and returns to the earlier position, so the output stream must be seekable. Text mode
 * writes bytes straight to the base stream rather than through the StreamWriter.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;

namespace ElmeRen.SPI.Core.ML.NN.Data
{
	public class DataPatternWriter : IDisposable
    {
        private StreamWriter _sWriter;
        private BinaryWriter _binaryWriter;
        private long _textHeaderSize = 0;

        private bool _binaryMode = true;
        /// <summary>
        /// Value written to the header on the next write; each write stores the current value and
        /// then increments it, so after n writes the header holds n.
        /// </summary>
        private int _recordCount = 1;

        public DataPatternWriter(Stream output, bool binaryMode)
        {
			_binaryMode = binaryMode;

            if (binaryMode)
            {
                _binaryWriter = new BinaryWriter(output);
                // Placeholder count; the first record overwrites it with the same value, 1.
                _binaryWriter.Write(_recordCount);

            }
            else
            {
                _sWriter = new StreamWriter(output);
                // Reserves a header of three 10-digit Int32.MaxValue numbers, 32 characters plus a
                // newline, so any real header fits when padded to that width.
                WriteBytes("{0} {1} {2}\n", Int32.MaxValue, Int32.MaxValue, Int32.MaxValue);
                // Header width without the newline, assuming the stream started at offset 0.
                _textHeaderSize = output.Position - 1;
            }
        }

        public DataPatternWriter(String filePath, bool binaryMode)
            : this(new FileStream(filePath, FileMode.Create, FileAccess.Write), binaryMode) { }

		public void Write(DataPattern dataPattern)
        {
            if (_binaryMode)
            {
                WriteBinary(dataPattern);
            }
            else
            {
                WriteText(dataPattern);
            }
        }

        private void WriteBinary(DataPattern dataPattern)
        {
            long oldLocation = _binaryWriter.BaseStream.Position;
            _binaryWriter.Seek(0, SeekOrigin.Begin);
            // Only the binary header carries a record count; each record stores its own input and
            // output counts.
            _binaryWriter.Write(_recordCount++);
            _binaryWriter.BaseStream.Seek(oldLocation, SeekOrigin.Begin);

            _binaryWriter.Write(dataPattern.InputValues.Count);
            _binaryWriter.Write(dataPattern.OutputValues.Count);
            for (int i = 0; i < dataPattern.InputValues.Count; i++)
            {
                _binaryWriter.Write((float)dataPattern.InputValues[i]);
            }
            for (int i = 0; i < dataPattern.OutputValues.Count; i++)
            {
                _binaryWriter.Write((float)dataPattern.OutputValues[i]);
            }
        }

        private void WriteBytes(string format, params Object[] args)
        {
            // ASCII bytes go straight to the base stream, bypassing the StreamWriter's buffer so
            // seeks line up with what has been written; numbers format with the current culture.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(string.Format(format, args));
            _sWriter.BaseStream.Write(bytes, 0, bytes.Length);
        }

        private void WriteText(DataPattern dataPattern)
        {
            long oldLocation = _sWriter.BaseStream.Position;
            _sWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            // Pads to the reserved width so the shorter header fully overwrites the old one. The
            // input and output counts come from this latest pattern, and the reader applies them
            // to every record.
            this.WriteBytes(string.Format("{0} {1} {2}", _recordCount++, dataPattern.InputValues.Count, dataPattern.OutputValues.Count).PadRight((int)_textHeaderSize, ' '));
            this.WriteBytes("\n");

            _sWriter.BaseStream.Seek(oldLocation, SeekOrigin.Begin);
            for (int i = 0; i < dataPattern.InputValues.Count; i++)
            {
                // Each value gets a trailing space, which the reader's split discards.
                this.WriteBytes("{0} ", dataPattern.InputValues[i]);
            }
            this.WriteBytes("\n");
            for (int i = 0; i < dataPattern.OutputValues.Count; i++)
            {
                this.WriteBytes("{0} ", dataPattern.OutputValues[i]);
            }
            this.WriteBytes("\n");
        }

        public void Flush()
        {
            if (_binaryMode)
            {
                if (_binaryWriter != null) { _binaryWriter.Flush(); }
            }
            else
            {
                if (_sWriter != null) { _sWriter.Flush(); }
            }
        }

        public void Close()
        {
            if (_binaryMode)
            {
                if (_binaryWriter != null) { _binaryWriter.Close(); }
            }
            else
            {
                if (_sWriter != null) { _sWriter.Close(); }
            }
        }

        public void Dispose()
        {
            this.Close();
        }
    }
}
