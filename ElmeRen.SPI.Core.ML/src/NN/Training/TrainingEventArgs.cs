#region using

using System;

#endregion

namespace ElmeRen.SPI.Core.ML.NN.Training
{
    /// <summary>
    ///     Represents a training event argument.
    /// </summary>
    public class TrainingEventArgs : EventArgs
    {
        /// <summary>
        /// NeuralNetwork is a struct, so this holds a copy of its fields taken when the event
        /// fires. Layers is an array, so layer data stays shared with the trainer's network.
        /// </summary>
        private NeuralNetwork _network;

        /// <summary>
        ///     Initialize the training event argument.
        /// </summary>
        /// <param name="network">The network which is currently training</param>
        public TrainingEventArgs(NeuralNetwork network)
        {
            _network = network;
        }

        /// <summary>
        ///     The network which is currently training
        /// </summary>
        public NeuralNetwork Network
        {
            get { return _network; }
        }
    }
}
