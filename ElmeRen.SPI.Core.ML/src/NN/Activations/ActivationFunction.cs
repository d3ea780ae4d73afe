/*
 * Defines activation functions for network neurons, each giving an output for a net input and a
 * derivative used in training. Several OutputPrime methods take the neuron's output rather than
 * its net input. The sigmoid, tanh and Gaussian parameters sit in static fields shared by every
 * instance of each struct.
 */
using System;

namespace ElmeRen.SPI.Core.ML.NN.Activations
{
	#region BinarySigmoidFunction
	[Serializable]
	public struct BinarySigmoidFunction : IActivationFunction
	{
		/// <summary>
		/// Static, so setting Steepness on any instance changes it for all BinarySigmoidFunction
		/// values.
		/// </summary>
		private static float _steepness = 2.0f;

        /// <summary>
        /// Defines the steepness of the sigmoid curve.
        /// </summary>
		public float Steepness
		{
			get { return _steepness; }
			set { _steepness = value; }
		}

		public BinarySigmoidFunction(float steepness) 
		{
			Steepness = steepness;
		}

		public float Output(NeuralNetwork network, float input, int layerPtr)
		{
			return (float)(1.0 / (1.0 + Math.Exp(-Steepness * input)));
		}

		public float OutputPrime(NeuralNetwork network, float input, int layerPtr)
		{
			// With output y this is s*y*(1-y); for y = 0.5 and s = 2 it gives 0.5.
			return Steepness * input * (1.0f - input);
		}
	}
	#endregion

	#region BipolarSigmoidFunction
	[Serializable]
	public struct BipolarSigmoidFunction : IActivationFunction
	{
		public float Output(NeuralNetwork network, float input, int layerPtr)
		{
			// Equals tanh(input); input 0 gives 0.
			return (float)(2.0 / (1.0 + Math.Exp(-2.0f * input)) - 1.0);
		}

		public float OutputPrime(NeuralNetwork network, float input, int layerPtr)
		{
			// Expects the neuron's output rather than its net input; for output 0 it returns 1.
			return (1.0f - input * input);
		}
	}
	#endregion

	#region GaussianFunction
	[Serializable]
	public struct GaussianFunction : IActivationFunction
	{
		public static float MU = 0.0f;
		public static float SIGMA = 0.159155f;

		private static float k1;
		private static float k2;
		
		private static bool _initialized = false;

		/// <summary>
		/// Precomputes k1 from SIGMA and k2 = -1/(2*SIGMA^2) for Output. It runs once lazily, so
		/// later changes to SIGMA take effect only if Initialize is called again.
		/// </summary>
		public void Initialize()
		{
			k1 = (float)(1.0 / (Math.Sqrt(2 * Math.PI * SIGMA)));
			k2 = (float)(-1.0 / (2.0 * Math.Pow(SIGMA, 2)));

			_initialized = true;
		}

		public float Output(NeuralNetwork network, float input, int layerPtr)
		{
			if (!_initialized)
			{
				Initialize();
			}

			return (float)(k1 * Math.Exp((input - MU) * (input - MU) * k2));
		}

		public float OutputPrime(NeuralNetwork network, float input, int layerPtr)
		{
			if (!_initialized)
			{
				Initialize();
			}

			return -2.0f * k2 * input * input;
		}
	}
	#endregion

	#region HyperbolicTangentFunction
	[Serializable]
	public struct HyperbolicTangentFunction : IActivationFunction
	{
		/// <summary>
		/// Static like the sigmoid's, so it is shared across instances.
		/// </summary>
		private static float _steepness = 2.0f;

        /// <summary>
        /// Defines the steepness of the curve.
        /// </summary>
		public float Steepness
		{
			get { return _steepness; }
			set { _steepness = value; }
		}

		public HyperbolicTangentFunction(float steepness) 
		{
			Steepness = steepness;
		}

		public float Output(NeuralNetwork network, float input, int layerPtr)
		{
			return (float)Math.Tanh(Steepness * input);
		}

		public float OutputPrime(NeuralNetwork network, float input, int layerPtr)
		{
			// Takes the output y = tanh(s*x) and gives s*(1-y^2).
			return Steepness * (1.0f - input * input);
		}
	}
	#endregion

	#region SoftmaxFunction
	/// <summary>
	/// Softmax activation function
	/// </summary>
	[Serializable]
	public struct SoftmaxFunction : IActivationFunction
	{
		public float Output(NeuralNetwork network, float input, int layerPtr)
		{
			// layerPtr must be at least 1, since the previous layer is read.
			Layer currentLayer = network.Layers[layerPtr];
			Layer prevLayer = network.Layers[layerPtr - 1];
			
			float yi = 0;
			float soma = 0;
			// Recomputes the normalizer from the weights and the previous layer's outputs on every
			// call. Neurons start at index 1, while previous-layer index 0 is included, the slot
			// the weight initializers treat as the bias.
			for (int j = 1; j <= currentLayer.Neurons; j++)
			{
				yi = 0;
				for (int i = 0; i <= prevLayer.Neurons; i++)
				{
					yi += currentLayer.Weights[j][i] * prevLayer.Output[i];
				}
				
				soma += (float)Math.Exp(yi);
			}
			
			return (float)(Math.Exp(input) / soma);
		}

		public float OutputPrime(NeuralNetwork network, float input, int layerPtr)
		{
			return input * (1.0f - input);
		}
	}
	#endregion
}
