#region using

using System;

#endregion

using ElmeRen.SPI.Core.ML.NN.Data;

namespace ElmeRen.SPI.Core.ML.NN.Training
{
    /// <summary>
    ///     Represents RPROP settings
    /// </summary>
    public struct RPROPSettings
    {
        /// <summary>
        ///     Initial update value
        /// </summary>
        public float DeltaZero;

        /// <summary>
        ///     Maximum weight step size
        /// </summary>
        public float DeltaMax;

        /// <summary>
        ///     Minimum weight step size
        /// </summary>
        public float DeltaMin;

        /// <summary>
        ///     Increase factor for the update value
        /// </summary>
        public float IncreaseFactor;

        /// <summary>
        ///     Decrease factor for the update value
        /// </summary>
        public float DecreaseFactor;

        /// <summary>
        ///     Creates default RPROP settings
        /// </summary>
        /// <returns>Returns the new settings</returns>
        public static RPROPSettings CreateSettings()
        {
            // Defaults: initial step 0.1, steps kept between 0.000001 and 20, grown by 1.2 on a
            // kept sign and halved on a sign change.
            return CreateSettings(0.1f, 20, 0.000001f, 1.2f, 0.5f);
        }

        /// <summary>
        ///     Creates custom RPROP settings
        /// </summary>
        /// <param name="deltaZero">Initial update value</param>
        /// <param name="deltaMax">Maximum weight step size</param>
        /// <param name="deltaMin">Minimum weight step size</param>
        /// <param name="increaseFactor">Increase factor for the update value</param>
        /// <param name="decraseFactor">Decrease factor for the update value</param>
        /// <returns>Returns the new settings</returns>
        public static RPROPSettings CreateSettings(float deltaZero, float deltaMax, float deltaMin, float increaseFactor,
                                                   float decraseFactor)
        {
            return new RPROPSettings
            {
                DeltaZero = deltaZero,
                DeltaMax = deltaMax,
                DeltaMin = deltaMin,
                IncreaseFactor = increaseFactor,
                DecreaseFactor = decraseFactor
            };
        }
    }

    /// <summary>
    ///     Represents a ARPROP trainer
    /// </summary>
    public static class ARPROP
    {
        /// <summary>
        ///     Fires when a training epoch has completed
        /// </summary>
        public static event EventHandler<TrainingEventArgs> OnEpochCompleted;

        /// <summary>
        ///     Fires when the training completed
        /// </summary>
        public static event EventHandler<TrainingEventArgs> OnTrainingCompleted;

        /// <summary>
        /// Allocates, per weight, the gradient sum, the last gradient and the last step, shaped
        /// like Weights; every step starts at DeltaZero. This runs on each TrainNetwork call, so a
        /// second call restarts all step sizes.
        /// </summary>
        private static void Initialize(ref NeuralNetwork network, RPROPSettings settings)
        {
            for (var layer = 1; layer <= network.OutputLayerPtr; layer++)
            {
                network.Layers[layer].WeightError = new float[network.Layers[layer].Output.Length][];
                network.Layers[layer].PreviousWeightError = new float[network.Layers[layer].Output.Length][];
                network.Layers[layer].PreviousUpdateValue = new float[network.Layers[layer].Output.Length][];

                for (var neuron = 1; neuron <= network.Layers[layer].Neurons; neuron++)
                {
                    network.Layers[layer].WeightError[neuron] = new float[network.Layers[layer - 1].Output.Length];
                    network.Layers[layer].PreviousWeightError[neuron] =
                        new float[network.Layers[layer - 1].Output.Length];
                    network.Layers[layer].PreviousUpdateValue[neuron] =
                        new float[network.Layers[layer - 1].Output.Length];

                    for (var weight = 0; weight <= network.Layers[layer - 1].Neurons; weight++)
                        network.Layers[layer].PreviousUpdateValue[neuron][weight] = settings.DeltaZero;
                }
            }
        }

        /// <summary>
        ///     Trains the network infinitely until the target has been reached
        /// </summary>
        /// <param name="network">THe network to train</param>
        /// <param name="reader">The data read to use</param>
        public static void TrainNetwork(ref NeuralNetwork network, DataPatternReader reader)
        {
            TrainNetwork(ref network, reader, RPROPSettings.CreateSettings());
        }

        /// <summary>
        ///     Trains the network infinitely until the target has been reached
        /// </summary>
        /// <param name="network">THe network to train</param>
        /// <param name="reader">The data read to use</param>
        /// <param name="settings">The settings to use.</param>
        public static void TrainNetwork(ref NeuralNetwork network, DataPatternReader reader, RPROPSettings settings)
        {
            Initialize(ref network, settings);

            network.Epochs = 0;
            // Epochs restarts at zero on each call. There is no epoch limit: the loop returns only
            // once Error drops below ErrorThreshold.
            do
            {
                TrainEpoch(ref network, reader, settings);
                network.Epochs = network.Epochs + 1;

                if (OnEpochCompleted != null) OnEpochCompleted(network, new TrainingEventArgs(network));
            } while (network.Error >= network.ErrorThreshold);

            if (OnTrainingCompleted != null)
                OnTrainingCompleted(network, new TrainingEventArgs(network));
        }

        /// <summary>
        /// Batch training: gradients of all patterns are summed and the weights change once per
        /// epoch. The error from before the reset tells AdjustWeights whether this epoch got worse.
        /// A new network has Error 0, so its first epoch counts as worse whenever its error is
        /// positive.
        /// </summary>
        private static void TrainEpoch(ref NeuralNetwork network, DataPatternReader reader, RPROPSettings settings)
        {
            // Save the previous error
            float fPrevError = network.Error;

            // Assign the error to its start value
            NeuralNetwork.ResetError(ref network);

            reader.Reset();
            while (!reader.EOF)
            {
                DataPattern pattern = reader.Read();
                NeuralNetwork.ExecuteNetwork(ref network, pattern.InputValues);
                NeuralNetwork.ComputeError(ref network, pattern.OutputValues);

                // Propagate the error signal back
                Backpropagation.Backpropagate(ref network);

                // Update the weight errors
                UpdateWeightErrors(ref network);
            }

            // Assign current total error to the network
            NeuralNetwork.FinalizeError(ref network);

            // Adjust our weights
            AdjustWeights(ref network, settings, (network.Error > fPrevError));
        }

        /// <summary>
        /// Adds each weight's gradient share, the neuron delta times the lower layer's output.
        /// Weight 0 meets the bias output of 1, so its share is the delta itself.
        /// </summary>
        private static void UpdateWeightErrors(ref NeuralNetwork network)
        {
            float weightValue, neuronError;
            // For each layer
            for (var layer = 1; layer <= network.OutputLayerPtr; layer++)
            {
                Layer lCurrLayer = network.Layers[layer],
                      lPrevLayer = network.Layers[layer - 1];

                // For each neuron of layer
                for (var neuron = 1; neuron <= lCurrLayer.Neurons; neuron++)
                {
                    for (var weight = 0; weight <= lPrevLayer.Neurons; weight++)
                    {
                        weightValue = lPrevLayer.Output[weight];
                        neuronError = lCurrLayer.Error[neuron];

                        // Increase the error weight
                        lCurrLayer.WeightError[neuron][weight] = lCurrLayer.WeightError[neuron][weight] +
                                                                 (neuronError*weightValue);
                    }
                }
            }
        }

        private static void AdjustWeights(ref NeuralNetwork network, RPROPSettings settings, bool errorIncrease)
        {
            // The last step is floored at 0.001 before use. With the default factors, the smallest
            // step after a sign change is therefore 0.0005, even though DeltaMin is lower.
            float fLastStep = 0, fLastDir = 0, fCurrStep = 0, fCurrError = 0, fCurrLast = 0;

            // Adjust weights
            for (var layer = 1; layer <= network.OutputLayerPtr; layer++)
            {
                Layer lCurrLayer = network.Layers[layer],
                      lPrevLayer = network.Layers[layer - 1];

                // For each neuron of current layer
                for (var neuron = 1; neuron <= lCurrLayer.Neurons; neuron++)
                {
                    // For each weight of the previous layer
                    for (var weight = 0; weight <= lPrevLayer.Neurons; weight++)
                    {
                        // Get last step
                        fLastStep = Math.Max(lCurrLayer.PreviousUpdateValue[neuron][weight], 0.001f);

                        // Get current error and weight
                        fCurrError = lCurrLayer.WeightError[neuron][weight];

                        // Adjust the weight parameters
                        if (!errorIncrease)
                        {
                            fCurrLast = lCurrLayer.PreviousWeightError[neuron][weight];

                            // Determine the direction
                            fLastDir = fCurrError*fCurrLast;

                            // If the gradient keeps its sign, the step grows, e.g. 0.1 times 1.2
                            // gives 0.12, capped at DeltaMax. If the sign flips, it shrinks, e.g.
                            // 0.1 times 0.5 gives 0.05, floored at DeltaMin. A zero product keeps
                            // the last step, so the first epoch moves by DeltaZero.
                            if (fLastDir > 0)
                                fCurrStep = Math.Min(fLastStep*settings.IncreaseFactor, settings.DeltaMax);
                            else if (fLastDir < 0)
                            {
                                fCurrStep = Math.Max(fLastStep*settings.DecreaseFactor, settings.DeltaMin);
                                // Storing a zero gradient makes the next epoch's product zero, so
                                // a shrink is never followed directly by another shrink.
                                fCurrError = 0;
                            }
                            else
                                fCurrStep = fLastStep;

                            // Change the weight; a zeroed gradient leaves it in place
                            if (fCurrError < 0)
                                lCurrLayer.Weights[neuron][weight] = lCurrLayer.Weights[neuron][weight] - fCurrStep;
                            else if (fCurrError > 0)
                                lCurrLayer.Weights[neuron][weight] = lCurrLayer.Weights[neuron][weight] + fCurrStep;

                            // Save new values
                            lCurrLayer.PreviousUpdateValue[neuron][weight] = fCurrStep;
                            lCurrLayer.PreviousWeightError[neuron][weight] = fCurrError;

                            // Clears the sum for the next epoch, but only on this branch. After an
                            // epoch whose error rose, every weight instead steps back by half its
                            // last step, nothing else is stored, and the sums carry over into the
                            // next epoch.
                            lCurrLayer.WeightError[neuron][weight] = 0;
                        }
                        else
                            lCurrLayer.Weights[neuron][weight] = lCurrLayer.Weights[neuron][weight] -
                                                                 Math.Sign(lCurrLayer.PreviousWeightError[neuron][weight])*(0.5f*fLastStep);
                    }
                }
            }
        }
    }
}
