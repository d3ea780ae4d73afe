#region using

using System;
using ElmeRen.SPI.Core.ML.NN.Data;

#endregion

namespace ElmeRen.SPI.Core.ML.NN.Training
{
    /// <summary>
    ///     Represents backpropagation settings
    /// </summary>
    public struct BackpropagationSettings
    {
        /// <summary>
        ///     Defines the learning rate
        /// </summary>
        public float LearningRate;

        /// <summary>
        ///     Defines the momentum
        /// </summary>
        public float Momentum;

        /// <summary>
        ///     Creates default backpropagation settings
        /// </summary>
        /// <returns>Returns the new settings</returns>
        public static BackpropagationSettings CreateSettings()
        {
            // Both defaults are 0.2. The two-argument overload takes momentum first, then learning
            // rate.
            return CreateSettings(0.2f, 0.2f);
        }

        /// <summary>
        ///     Creates custom backpropagation settings
        /// </summary>
        /// <param name="momentum">The momentum of the learning process.</param>
        /// <param name="learningRate">The learning rate of the network to create.</param>
        /// <returns>Returns the new settings</returns>
        public static BackpropagationSettings CreateSettings(float momentum, float learningRate)
        {
            return new BackpropagationSettings
            {
                Momentum = momentum,
                LearningRate = learningRate
            };
        }
    }

    /// <summary>
    ///     Represents a backpropagation trainer
    /// </summary>
    public static class Backpropagation
    {
        /// <summary>
        ///     Fires when an epoch has completed
        /// </summary>
        public static EventHandler<TrainingEventArgs> OnEpochCompleted;

        /// <summary>
        ///     Fires when the training completed
        /// </summary>
        public static EventHandler<TrainingEventArgs> OnTrainingCompleted;

        /// <summary>
        ///     Trains the network infinitely until target error has been reached
        /// </summary>
        /// <param name="network">The network to train</param>
        /// <param name="reader">The data read to use</param>
        public static void TrainNetwork(ref NeuralNetwork network, DataPatternReader reader)
        {
            TrainNetwork(ref network, reader, BackpropagationSettings.CreateSettings());
        }

        /// <summary>
        ///     Trains the network infinitely until target error has been reached
        /// </summary>
        /// <param name="network">The network to train</param>
        /// <param name="reader">The data read to use</param>
        /// <param name="settings">The settings to use.</param>
        public static void TrainNetwork(ref NeuralNetwork network, DataPatternReader reader, BackpropagationSettings settings)
        {
            network.Epochs = 0;
            // Epochs restarts at zero while the weights are kept. There is no epoch limit: the
            // loop returns only once Error drops below ErrorThreshold.
            do
            {
                TrainEpoch(ref network, reader, settings);
                network.Epochs = network.Epochs + 1;

                if (OnEpochCompleted != null)
                    OnEpochCompleted(network, new TrainingEventArgs(network));
            } while (network.Error >= network.ErrorThreshold);

            if (OnTrainingCompleted != null)
                OnTrainingCompleted(network, new TrainingEventArgs(network));
        }

        /// <summary>
        /// Online training: weights change after every pattern, while the error is summed over the
        /// whole epoch.
        /// </summary>
        private static void TrainEpoch(ref NeuralNetwork network, DataPatternReader reader, BackpropagationSettings settings)
        {
            NeuralNetwork.ResetError(ref network);

            reader.Reset();
            while (!reader.EOF)
            {
                // Get new data pattern
                DataPattern pattern = reader.Read();

                // Execute the network with the actual data pattern
                NeuralNetwork.ExecuteNetwork(ref network, pattern.InputValues);

                // Compute the network error (neuron weights)
                NeuralNetwork.ComputeError(ref network, pattern.OutputValues);

                // Propagate the error signal back through the network
                Backpropagate(ref network);

                // Modify the weights of each neuron according to the computed error
                AdjustWeights(ref network, settings);
            }

            NeuralNetwork.FinalizeError(ref network);
        }

        /// <summary>
        /// Walks from the output layer down to layer 1, so each layer's Error is complete before
        /// the layer below reads it. The output deltas must already be set by ComputeError. Layer 0
        /// gets no error because it has no weights. The bias at index 0 is skipped, so Error[0]
        /// keeps its zero.
        /// </summary>
        internal static void Backpropagate(ref NeuralNetwork network)
        {
            float lOutput;

            float lWeightError;

            // For each connection between the layers
            for (var layer = network.OutputLayerPtr; layer > 1; layer--)
            {
                Layer lCurrLayer = network.Layers[layer],
                      lPrevLayer = network.Layers[layer - 1];

                // For - Next from Weights of previous layer
                // Previous Layer Neurons = Weights of current - 1
                for (var neuron = 1; neuron <= lPrevLayer.Neurons; neuron++)
                {
                    lOutput = lPrevLayer.Output[neuron];
                    lWeightError = 0;

                    // For each neuron in my training layer
                    for (var neuronN = 1; neuronN <= lCurrLayer.Neurons; neuronN++)
                        lWeightError = lWeightError + (lCurrLayer.Weights[neuronN][neuron]*lCurrLayer.Error[neuronN]);

                    lPrevLayer.Error[neuron] = lPrevLayer.Activation.OutputPrime(network, lOutput, layer - 1)*lWeightError;
                }
            }
        }

        /// <summary>
        /// Step = learning rate times delta times lower output, plus momentum times the previous
        /// step. Example with the defaults: delta 0.5, output 1 and previous step 0.1 give 0.1 +
        /// 0.02 = 0.12.
        /// </summary>
        private static void AdjustWeights(ref NeuralNetwork network, BackpropagationSettings settings)
        {
            float lOutput,
                  lDelta,
                  lWDelta;

            float NewDelta = 0;
            // For each connection between the layers
            for (var layer = 1; layer <= network.OutputLayerPtr; layer++)
            {
                Layer lCurrLayer = network.Layers[layer],
                      lPrevLayer = network.Layers[layer - 1];

                // For each neuron of the current layer
                for (var neuron = 1; neuron <= lCurrLayer.Neurons; neuron++)
                {
                    // For each weight of the neuron of the current layer
                    for (var weight = 0; weight <= lPrevLayer.Neurons; weight++)
                    {
                        // Receive current weight
                        lOutput = lPrevLayer.Output[weight];

                        // Get delta
                        lDelta = lCurrLayer.Error[neuron];

                        // Get last weight
                        lWDelta = lCurrLayer.WeightsDelta[neuron][weight];

                        // Calculate weight shift
                        NewDelta = settings.LearningRate*lDelta*lOutput + settings.Momentum*lWDelta;

                        // Shift weight
                        lCurrLayer.Weights[neuron][weight] = lCurrLayer.Weights[neuron][weight] + NewDelta;
                        // Kept as the momentum term for the next pattern.
                        lCurrLayer.WeightsDelta[neuron][weight] = NewDelta;
                    }
                }
            }
        }
    }
}
