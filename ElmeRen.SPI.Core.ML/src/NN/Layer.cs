#region using

using System;
using ElmeRen.SPI.Core.ML.NN.Activations;

#endregion

namespace ElmeRen.SPI.Core.ML.NN
{
    /// <summary>
    ///     The error function a network scores its outputs with
    /// </summary>
    public enum ErrorFunction
    {
        /// <summary>
        ///     Half the squared difference
        /// </summary>
        Linear,

        /// <summary>
        ///     Squared log ratio of the difference, mean over all outputs
        /// </summary>
        Tanh,

        /// <summary>
        ///     Negated sum of target times ln(output)
        /// </summary>
        CrossEntropy
    }

    /// <summary>
    ///     Represents one layer of a neural network. Every array is indexed from 1, index 0 is the bias unit.
    /// </summary>
    [Serializable]
    public struct Layer
    {
        /// <summary>
        ///     Number of neurons in the layer
        /// </summary>
        public int Neurons;

        /// <summary>
        ///     Weights[neuron][weight] connect a neuron to the neurons of the layer below
        /// </summary>
        public float[][] Weights;

        /// <summary>
        ///     Last weight step of each weight (backpropagation momentum)
        /// </summary>
        public float[][] WeightsDelta;

        /// <summary>
        ///     Output of each neuron
        /// </summary>
        public float[] Output;

        /// <summary>
        ///     Error delta of each neuron
        /// </summary>
        public float[] Error;

        /// <summary>
        ///     Activation function of the neurons
        /// </summary>
        public IActivationFunction Activation;

        /// <summary>
        ///     Gradient sum of each weight over an epoch (RPROP)
        /// </summary>
        public float[][] WeightError;

        /// <summary>
        ///     Gradient of each weight in the previous epoch (RPROP)
        /// </summary>
        public float[][] PreviousWeightError;

        /// <summary>
        ///     Last step size of each weight (RPROP)
        /// </summary>
        public float[][] PreviousUpdateValue;
    }
}
