using System;
using System.Collections.Generic;

namespace ElmeRen.SPI.Core.ML.NN.Data
{
    /// <summary>
    /// Captures data patterns.
    /// </summary>
    [Serializable]
    public struct DataPattern: ICloneable
    {
        private List<float> _inputValues;

        /// <summary>
        /// The inputs for a given data set.
        /// </summary>
        public List<float> InputValues
        {
            get
            {
                // Created lazily because a default struct leaves the list null.
                if (_inputValues == null)
                {
                    _inputValues = new List<float>();
                }

                return _inputValues;
            }
            set { _inputValues = value; }
        }

        private List<float> _outputValues;

        /// <summary>
        /// The expected outputs for a given data set.
        /// </summary>
        public List<float> OutputValues
        {
            get
            {
                if (_outputValues == null)
                {
                    _outputValues = new List<float>();
                }

                return _outputValues;
            }
            set { _outputValues = value; }
        }

        /// <summary>
        /// Clone the data pattern. Creates a copy of the original.
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Shallow copy: the clone shares the same input and output lists with the original.
            return this.MemberwiseClone();
		}
	}
}
