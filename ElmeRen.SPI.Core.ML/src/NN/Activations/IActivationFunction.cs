namespace ElmeRen.SPI.Core.ML.NN.Activations
{
	/// <summary>
	/// Activation function of the neurons of a layer.
	/// </summary>
	public interface IActivationFunction
	{
		/// <summary>
		/// Output of a neuron for its net input.
		/// </summary>
		float Output(NeuralNetwork network, float input, int layerPtr);

		/// <summary>
		/// Derivative of the function, given the neuron's output.
		/// </summary>
		float OutputPrime(NeuralNetwork network, float input, int layerPtr);
	}
}
