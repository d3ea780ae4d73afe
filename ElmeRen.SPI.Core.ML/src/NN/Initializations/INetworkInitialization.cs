using System;
using ElmeRen.SPI.Core.ML.NN.Data;

namespace ElmeRen.SPI.Core.ML.NN.Initializations
{
    /// <summary>
    /// Sets the starting weights of a network, optionally from the range of its training data.
    /// </summary>
    public interface INetworkInitialization
    {
        void Initialize(ref NeuralNetwork network, DataPatternReader reader);
    }

    /// <summary>
    /// Defines the nguyen-widrow method for weight initialization.
    /// </summary>
    /// <remarks>
    /// The nguyen-widrow method is used to aid the network in converging faster.
    /// It calculates the range of inputs and outputs and uses that information
    /// to come up with a better starting point for weights before the learing
    /// process begins.
    /// </remarks>
    public class nguyen_widrow : INetworkInitialization
    {
        private double _minimum = -0.5;
        private double _maximum = 0.5;

        public double Minimum
        {
            get { return _minimum; }
            set { _minimum = value; }
        }

        public double Maximum
        {
            get { return _maximum; }
            set { _maximum = value; }
        }

        public void Initialize(ref NeuralNetwork network, DataPatternReader reader)
        {
            // Both bounds start at 0, so the measured input range always includes 0.
            float minInput = 0.0f;
            float maxInput = 0.0f;

            // calculate minimum and maximum input values.
            while (!reader.EOF)
            {
                DataPattern dp = reader.Read();
                for (int i = 0; i < dp.InputValues.Count; i++)
                {
                    if (dp.InputValues[i] < minInput) { minInput = (float)dp.InputValues[i]; }
                    if (dp.InputValues[i] > maxInput) { maxInput = (float)dp.InputValues[i]; }
                }
            }

            // The reader is left at its start so it can be reused for training; on non-seekable
            // streams later reads find nothing left.
            reader.Reset();

            // calculate the magical value -- (0.7 * indicativeSize)^(1/num_of_inputs) / input range
            int indicativeSize = 0;
            // Sums the neurons of hidden layers only, between the input and the output layer.
            for (int i = 1; i < network.OutputLayerPtr; i++)
            {
                indicativeSize += network.Layers[i].Neurons;
            }

            // E.g. 10 hidden neurons, 2 inputs and inputs spanning 0 to 1 give (0.7 * 10)^(1/2) /
            // 1 = about 2.65. All inputs equal to 0 give a zero range and an infinite value.
            float magicVal = (float)(Math.Pow(0.7f * (double)indicativeSize, (1d / (double)(network.Layers[network.InputLayerPtr].Neurons))) / (maxInput - minInput));

            for (int l = 1; l <= network.OutputLayerPtr; l++)
            {
                for (int i = 1; i <= network.Layers[l].Neurons; i++)
                {
                    for (int j = 0; j <= network.Layers[l - 1].Neurons; j++)
                    {

                        // bias weights are drawn from [-magicVal, magicVal],
                        // all other weights from [0, magicVal].
                        if (j == 0)
                        {
                            network.Layers[l].Weights[i][j] = generate_random(-magicVal, magicVal);
						}
						else
						{
							network.Layers[l].Weights[i][j] = generate_random(0.0f, magicVal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared across calls so that rapid repeated initializations do not draw the same seed.
        /// </summary>
        static Random rnd = new Random();

        private static float generate_random(float min, float max)
        {
			// Next() is below Int32.MaxValue, so results fall in [min, max).
			return (float)((rnd.Next() / (double)Int32.MaxValue) * (max - min) + min);
        }
	}

    /// <summary>
    /// Randomizes the weights of the provided NeuralNetwork object.
    /// </summary>
    public class random_weights : INetworkInitialization
    {
        private float _minimum = -0.5f;
        private float _maximum = 0.5f;

        public float Maximum
        {
            get { return _maximum; }
            set { _maximum = value; }
        }

        public float Minimum
        {
            get { return _minimum; }
            set { _minimum = value; }
        }

        public void Initialize(ref NeuralNetwork network, DataPatternReader reader)
        {
            // A new generator seeded from the clock; two calls close together can produce
            // identical weights.
            Random rnd = new Random();
            for (int l = 1; l <= network.OutputLayerPtr; l++)
            {
                for (int i = 1; i <= network.Layers[l].Neurons; i++)
                {
                    for (int j = 0; j <= network.Layers[l - 1].Neurons; j++)
                    {
						// Minimum and Maximum apply to every weight, including the bias slot at
						// index 0.
						network.Layers[l].Weights[i][j] = (float)((rnd.Next() / (double)Int32.MaxValue) * (_maximum - _minimum) + _minimum);
                    }
                }
            }
        }
    }
}
