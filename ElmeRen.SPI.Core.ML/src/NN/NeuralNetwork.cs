#region using

using System;
using System.Collections.Generic;
using System.Linq;
using ElmeRen.SPI.Core.ML.NN.Activations;

#endregion

namespace ElmeRen.SPI.Core.ML.NN
{
    /// <summary>
    ///     Represents a neural network
    /// </summary>
    [Serializable]
    public struct NeuralNetwork
    {
        /// <summary>
        ///     A recurrent network type
        /// </summary>
        public enum RecurrentType
        {
            /// <summary>
            ///     Full style :
            ///     The network becomes forwarded back to the input of itself.
            ///     New input = network output + input. As the context is part of the input, the network outputs become enclosed in
            ///     the training process.
            /// </summary>
            Full,

            /// <summary>
            ///     Elman style :
            ///     Previous hidden activations are buffered & fed into the context layer -- at the same time they become the
            ///     hidden activation. Ie. Hidden Activation = Input + Previous Hidden Activation. The context layer is changed
            ///     to an input layer for the next training epoch.
            /// </summary>
            Elman,

            /// <summary>
            ///     No recurrent network
            /// </summary>
            None
        };

        /// <summary>
        ///     Defines the scope of recurrency of the network.
        /// </summary>
        public RecurrentType Recurrency;

        /// <summary>
        ///     Defines the number of time steps.
        /// </summary>
        public int RecurrentTimeSteps;

        /// <summary>
        /// Number of context values one time step takes in the input layer. It is the sum of the
        /// hidden layer sizes for Elman, the output count for Full, and zero otherwise. Only
        /// CreateNetwork sets it.
        /// </summary>
        internal int ContextUnits;

        /// <summary>
        ///     The number of epochs the current network has been trained
        /// </summary>
        public int Epochs;

        /// <summary>
        ///     The current activation error function
        /// </summary>
        public ErrorFunction ErrorFunction;

        /// <summary>
        ///     A list of network layers
        /// </summary>
        public Layer[] Layers;

        /// <summary>
        ///     Defines the pointer to the currently active input layer
        /// </summary>
        public int InputLayerPtr;

        /// <summary>
        ///     Defines the pointer to the currently active output layer
        /// </summary>
        public int OutputLayerPtr;

        /// <summary>
        /// Counts the output values scored since the last ResetError. FinalizeError divides by it
        /// for the Tanh error function.
        /// </summary>
        internal int _error_counter;

        /// <summary>
        /// Running error sum over all patterns of an epoch. FinalizeError copies or averages it
        /// into Error.
        /// </summary>
        internal float _error_total;

        /// <summary>
        ///     Total sum of assigned error in the whole network
        /// </summary>
        public float Error;

        /// <summary>
        ///     Number of bits which were above the error threshold
        /// </summary>
        public int BitFailures;

        /// <summary>
        ///     The error threshold until training is aborted
        /// </summary>
        public float ErrorThreshold;

        /// <summary>
        ///     Executes the network. Previously trained pattern can be classified with the output layer.
        /// </summary>
        /// <param name="input">The network input</param>
        public static void ExecuteNetwork(ref NeuralNetwork network, List<float> input)
        {
            // Layer arrays are 1-based because index 0 holds the bias unit, so input[k] lands in
            // Output[k + 1]. Input must carry exactly the raw input count, because the context
            // values are appended right after it.
            var i = 1;
            int n;

            // Put Data into the first Neural Layer
            for (i = 1; i <= input.Count; i++) network.Layers[network.InputLayerPtr].Output[i] = (float) input[ i - 1];

            // Define the current position to insert an output of the context layer
            int position = input.Count,
                context = network.Layers[network.InputLayerPtr].Neurons;

            // Prepare Input for Recurent Network
            switch (network.Recurrency)
            {
                // Elman first shifts the older context blocks ContextUnits places towards the end
                // of the input layer. It walks from the last index down, so no value is
                // overwritten before it is moved, and a block that would pass the last index is
                // dropped. The hidden outputs written next still hold the previous call's values,
                // because the layers run only after this switch. Example: 2 inputs, hidden {3} and
                // 2 steps give 8 input neurons; indices 3 to 5 move to 6 to 8, and the new hidden
                // outputs go to 3 to 5.
                case RecurrentType.Elman:
                    // We are putting previous hidden activation into the context layer
                    // Hidden Activation <= Input + Hidden Activation
                    // Layers <0 .. (OutputLayerPtr - 1)>

                    // During the training our net actually inserts activations into the context layer
                    for (int step = 0; step < network.RecurrentTimeSteps; step++)
                    {
                        // We skip the first layers
                        for (int layer = 1; layer < network.OutputLayerPtr; layer++)
                        {
                            // Fetch the last neuron of the layer and back to start
                            for (int neuron = network.Layers[layer].Neurons; neuron >= 1; neuron--)
                            {
                                // Insert the output of the context layer to the neuron
                                if ((context + network.ContextUnits) <= network.Layers[network.InputLayerPtr].Neurons)
                                    network.Layers[network.InputLayerPtr].Output[context + network.ContextUnits] =
                                        network.Layers[network.InputLayerPtr].Output[context];
                                // Steps down once per hidden neuron per time step, so each context
                                // index from the end down to the first one after the raw inputs is
                                // visited exactly once.
                                context--;
                            }
                        }
                    }

                    // The other part of fully connected network are the normal context layers
                    // For each context layer
                    for (int layer = 1; layer < network.OutputLayerPtr; layer++)
                    {
                        // For each output neurons of a context layer
                        for (int neuron = 1; neuron <= network.Layers[layer].Neurons; neuron++)
                        {
                            // Schrink output of the context layer
                            network.Layers[network.InputLayerPtr].Output[++position] =
                                network.Layers[layer].Output[neuron];
                        }
                    }
                    break;
                // Full does the same shift by the output count, then places the previous call's
                // output-layer values after the raw inputs. Example: 2 inputs, 1 output and 3
                // steps give 5 input neurons; index 4 moves to 5, 3 moves to 4, and the last
                // output goes to 3.
                case RecurrentType.Full:
                    // We are forwarding the output of the network and put it into the input stack
                    // Layers <0..OutputLayerPtr>

                    for (int step = 0; step < network.RecurrentTimeSteps; step++)
                    {
                        for (int neuron = 1;
                            neuron <= network.Layers[network.OutputLayerPtr].Neurons;
                            neuron++)
                        {
                            // Fetch the last neuron and back to start
                            // Insert the output of the context layer to the neuron
                            if ((context + network.ContextUnits) <= network.Layers[network.InputLayerPtr].Neurons)
                                network.Layers[network.InputLayerPtr].Output[context + network.ContextUnits] =
                                    network.Layers[network.InputLayerPtr].Output[context];
                            context--;
                        }
                    }

                    // The output of the network is appended to the context neurons
                    for (n = 1; n <= network.Layers[network.OutputLayerPtr].Neurons; n++)
                        network.Layers[network.InputLayerPtr].Output[++position] =
                            network.Layers[network.OutputLayerPtr].Output[n];
                    break;
            }

            // Execute all Layers
            float Total = 0;
            // Forward pass from input to output. Each layer reads outputs of the layer below that
            // were computed earlier in this same loop, so the order must stay bottom-up.
            for (int layer = 0; layer < network.OutputLayerPtr; layer++)
            {
                Layer lCurrentLayer = network.Layers[layer],
                    lNextLayer = network.Layers[layer + 1];

                for (var Neuron = 1; Neuron <= lNextLayer.Neurons; Neuron++)
                {
                    Total = 0;
                    for (var Weight = 0; Weight <= lCurrentLayer.Neurons; Weight++)
                        Total = Total + lNextLayer.Weights[Neuron][Weight] * lCurrentLayer.Output[Weight];

                    // The weighted sum is halved before activation, e.g. a sum of 1.2 reaches the
                    // activation function as 0.6.
                    Total = Total * .5f;
                    // Apply activation function
                    lNextLayer.Output[Neuron] = lNextLayer.Activation.Output(network, Total, layer + 1);
                }
            }
        }

        /// <summary>
        /// Clears every per-epoch error accumulator. Both trainers call it before the first pattern
        /// of each epoch.
        /// </summary>
        internal static void ResetError(ref NeuralNetwork network)
        {
            // Return to start network error
            network.Error = 0;

            // Return to start error counter
            network._error_counter = 0;

            // Return to start error total
            network._error_total = 0;

            // Reset error bit fails
            network.BitFailures = 0;
        }

        /// <summary>
        /// Scores one pattern. It adds the pattern's error to _error_total, counts failing outputs
        /// in BitFailures and writes each output neuron's delta into Error[1..n]. TargetValues
        /// needs one value per output neuron and is read 0-based against the 1-based outputs.
        /// </summary>
        internal static void ComputeError(ref NeuralNetwork network, List<float> TargetValues)
        {
            // Compare  - compute delta of the output neurons 

            // Compute basic error
            float fBasicError = 0,
                fCurr,
                fActivated;
            for (var neuron = 1; neuron <= network.Layers[network.OutputLayerPtr].Neurons; neuron++)
            {
                // Assign current output of the current neuron ptr
                fActivated = network.Layers[network.OutputLayerPtr].Output[neuron];

                // Compute the difference between the expected output and actual output of the current layer
                fCurr = TargetValues[neuron - 1] - fActivated;

                switch (network.ErrorFunction)
                {
                    case ErrorFunction.Tanh:
                        // Tanh maps the difference d to ln((1 + d) / (1 - d)), e.g. d = 0.5 gives
                        // ln 3, about 1.0986. Near |d| = 1 the logarithm is undefined or infinite,
                        // so the value is clamped to plus or minus 17. The bit-failure test and
                        // the neuron delta below use this transformed value, not d.
                        if (fCurr < -0.9999999) fCurr = -17;
                        else if (fCurr > 0.9999999) fCurr = 17;
                        else fCurr = (float) Math.Log((1d + fCurr)/(1d - fCurr));
                        fBasicError += (float) Math.Pow(fCurr, 2);
                        break;
                    case ErrorFunction.CrossEntropy:
                        // Adds target times ln(output); the sum is negated when added to
                        // _error_total. An output of exactly 0 makes Math.Log return negative
                        // infinity.
                        fBasicError += (float) (TargetValues[neuron - 1]*
                                                Math.Log(fActivated, Math.E));
                        break;
                    case ErrorFunction.Linear:
                        // Half the squared difference, e.g. target 1 and output 0.6 add 0.08.
                        fBasicError += 0.5f*(float) Math.Pow(fCurr, 2);
                        break;
                }

                // Compute error bits
                if (Math.Abs(fCurr) >= network.ErrorThreshold)
                    network.BitFailures = network.BitFailures + 1;

                // Compute the error of the output neuron
                network.Layers[network.OutputLayerPtr].Error[neuron] =
                    network.Layers[network.OutputLayerPtr].Activation.OutputPrime(network, fActivated, network.OutputLayerPtr)*fCurr;
                // One count per output neuron per pattern, so after an epoch it equals patterns
                // times output neurons.
                network._error_counter = network._error_counter + 1;
            }

            switch (network.ErrorFunction)
            {
                case ErrorFunction.CrossEntropy:
                    // The ln of an output between 0 and 1 is negative, so the negation makes the
                    // total positive like the other error functions.
                    network._error_total = network._error_total + -fBasicError;
                    break;
                case ErrorFunction.Linear:
                case ErrorFunction.Tanh:
                    network._error_total = network._error_total + fBasicError;
                    break;
            }
        }

        /// <summary>
        /// Linear and CrossEntropy report the sum over all patterns, so their Error grows with the
        /// size of the data set. Tanh reports the mean per output value. With no patterns read, the
        /// Tanh counter is zero and the float division gives NaN. That also ends both training
        /// loops, since NaN compares false against the threshold.
        /// </summary>
        internal static void FinalizeError(ref NeuralNetwork network)
        {
            switch (network.ErrorFunction)
            {
                case ErrorFunction.Linear:
                case ErrorFunction.CrossEntropy:
                    network.Error = network._error_total;
                    break;
                case ErrorFunction.Tanh:
                    network.Error = network._error_total / network._error_counter;
                    break;
            }
        }

        /// <summary>
        ///     Prepares a network
        /// </summary>
        /// <param name="num_inputs">Number of network inputs</param>
        /// <param name="hidden_layer">Array of integer values. Each value defines the amount of units/cells in the hidden layer.</param>
        /// <param name="num_outputs">Number of network outputs</param>
        /// <returns>Returns a network</returns>
        public static NeuralNetwork CreateNetwork(int num_inputs, int[] hidden_layer, int num_outputs)
        {
            // These defaults fill in for the shorter overloads: BinarySigmoidFunction, Linear
            // error, and no recurrency with zero time steps.
            return CreateNetwork(num_inputs, hidden_layer, num_outputs, new BinarySigmoidFunction(), ErrorFunction.Linear,
                                 RecurrentType.None, 0);
        }

        /// <summary>
        ///     Prepares a recurrent neural network
        /// </summary>
        /// <param name="num_inputs">Number of network inputs</param>
        /// <param name="hidden_layer">Array of integer values. Each value defines the amount of units/cells in the hidden layer.</param>
        /// <param name="num_outputs">Number of network outputs</param>
        /// <param name="recurrency">The type of recurrency.</param>
        /// <param name="timeSteps">The time steps of the network</param>
        /// <returns>A recurrent neural network.</returns>
        public static NeuralNetwork CreateNetwork(int num_inputs, int[] hidden_layer, int num_outputs,
                                                  RecurrentType recurrency, int timeSteps)
        {
            return CreateNetwork(num_inputs, hidden_layer, num_outputs, new BinarySigmoidFunction(), ErrorFunction.Linear,
                                 recurrency, timeSteps);
        }

        /// <summary>
        ///     Prepares a recurrent neural network
        /// </summary>
        /// <param name="num_inputs">Number of network inputs</param>
        /// <param name="hidden_layer">Array of integer values. Each value defines the amount of units/cells in the hidden layer.</param>
        /// <param name="num_outputs">Number of network outputs</param>
        /// <param name="recurrency">The type of recurrency.</param>
        /// <param name="timeSteps">The time steps of the network</param>
        /// <param name="activationFunction">Set the activation function to use.</param>
        /// <returns>A recurrent neural network.</returns>
        public static NeuralNetwork CreateNetwork(int num_inputs, int[] hidden_layer, int num_outputs,
                                                  IActivationFunction activationFunction,
                                                  RecurrentType recurrency, int timeSteps)
        {
            return CreateNetwork(num_inputs, hidden_layer, num_outputs, activationFunction, ErrorFunction.Linear,
                                 recurrency, timeSteps);
        }

        /// <summary>
        ///     Prepares a recurrent neural network
        /// </summary>
        /// <param name="num_inputs">Number of network inputs</param>
        /// <param name="hidden_layer">Array of integer values. Each value defines the amount of units/cells in the hidden layer.</param>
        /// <param name="num_outputs">Number of network outputs</param>
        /// <param name="recurrency">The type of recurrency.</param>
        /// <param name="errorFunction">The error function to use.</param>
        /// <param name="timeSteps">The time steps of the network</param>
        /// <returns>A recurrent neural network.</returns>
        public static NeuralNetwork CreateNetwork(int num_inputs, int[] hidden_layer, int num_outputs,
                                                  ErrorFunction errorFunction,
                                                  RecurrentType recurrency, int timeSteps)
        {
            return CreateNetwork(num_inputs, hidden_layer, num_outputs, new BinarySigmoidFunction(), errorFunction,
                                 recurrency, timeSteps);
        }

        /// <summary>
        ///     Prepare a neural network
        /// </summary>
        /// <param name="num_inputs">Number of network inputs</param>
        /// <param name="hidden_layer">Array of integer values. Each value defines the amount of units/cells in the hidden layer.</param>
        /// <param name="num_outputs">Number of network outputs</param>
        /// <param name="activationFunction">The activation function to use.</param>
        /// <returns>Returns a network</returns>
        public static NeuralNetwork CreateNetwork(int num_inputs, int[] hidden_layer, int num_outputs,
                                                  IActivationFunction activationFunction)
        {
            return CreateNetwork(num_inputs, hidden_layer, num_outputs, activationFunction, ErrorFunction.Linear,
                                 RecurrentType.None, 0);
        }

        /// <summary>
        /// Prepares a neural network
        /// </summary>
        /// <param name="num_inputs">Number of network inputs</param>
        /// <param name="hidden_layer">Array of integer values. Each value defines the amount of units/cells in the hidden layer.</param>
        /// <param name="num_outputs">Number of network outputs</param>
        /// <param name="errorFunction">The error function to use.</param>
        /// <returns>Returns a network</returns>
        public static NeuralNetwork CreateNetwork(int num_inputs, int[] hidden_layer, int num_outputs, ErrorFunction errorFunction)
        {
            return CreateNetwork(num_inputs, hidden_layer, num_outputs, new BinarySigmoidFunction(), errorFunction, RecurrentType.None, 0);
        }

        /// <summary>
        ///     Prepares a neural network
        /// </summary>
        /// <param name="num_inputs">Number of network inputs</param>
        /// <param name="hidden_layer">Array of integer values. Each value defines the amount of units/cells in the hidden layer.</param>
        /// <param name="num_outputs">Number of network outputs</param>
        /// <param name="activationFunction">The activation function to use.</param>
        /// <param name="errorFunction">The error function to use.</param>
        /// <returns>Returns a network</returns>
        public static NeuralNetwork CreateNetwork(int num_inputs, int[] hidden_layer, int num_outputs,
                                                  IActivationFunction activationFunction,
                                                  ErrorFunction errorFunction)
        {
            return CreateNetwork(num_inputs, hidden_layer, num_outputs, activationFunction, errorFunction,
                                 RecurrentType.None,
                                 0);
        }

        /// <summary>
        ///     Prepare a network
        /// </summary>
        /// <param name="num_inputs">Number of network inputs</param>
        /// <param name="hidden_layer">Array of integer values. Each value defines the amount of units/cells in the hidden layer.</param>
        /// <param name="num_outputs">Number of network outputs</param>
        /// <param name="activationFunction">The activation function to use.</param>
        /// <param name="recurrency">The type of recurrency.</param>
        /// <param name="timeSteps">The time steps of the network</param>
        /// <param name="errorFunction">The error function to use.</param>
        /// <returns>Returns a network</returns>
        public static NeuralNetwork CreateNetwork(int num_inputs, int[] hidden_layer, int num_outputs,
                                                  IActivationFunction activationFunction, ErrorFunction errorFunction,
                                                  RecurrentType recurrency, int timeSteps)
        {
            var lNeuron = new NeuralNetwork
            {
                Recurrency = recurrency,
                RecurrentTimeSteps = timeSteps
            };

            int i, j;
            // One entry per layer: input, each hidden layer, then output. An empty hidden_layer
            // gives a two-layer network; a null one throws here.
            var lNeuronCount = 2 + hidden_layer.Length;
            var neurons = new int[lNeuronCount];

            neurons[0] = num_inputs;
            for (i = 1; i <= hidden_layer.Length; i++) neurons[i] = hidden_layer[i - 1];
            neurons[lNeuronCount - 1] = num_outputs;

            // Expand the first element to fit the count of input neurons
            // of the context layers
            switch (recurrency)
            {
                // Elman widens the input layer by one copy of every hidden layer per time step,
                // while ContextUnits counts a single copy. Example: 2 inputs, hidden {3, 2} and 2
                // steps give ContextUnits 5 and 12 input neurons.
                case RecurrentType.Elman:
                    // For each time step
                    for (int step = 0; step < timeSteps; step++)
                    {
                        // Add all hidden layer neurons
                        for (i = 1; i <= hidden_layer.Length; i++)
                        {
                            if (step == 0) lNeuron.ContextUnits = lNeuron.ContextUnits + hidden_layer[i - 1];
                            neurons[0] = neurons[0] + hidden_layer[i - 1];
                        }
                    }

                    break;
                case RecurrentType.Full:
                    // Full widens the input layer by the output count per time step, e.g. 2
                    // inputs, 1 output and 3 steps give 5 input neurons.
                    lNeuron.ContextUnits = num_outputs;
                    for (j = 0; j < timeSteps; j++) neurons[0] = neurons[0] + num_outputs;
                    break;
            }

            // Create the network layers including two bias neurons
            // At index zero is the input layer, after that all hidden layers,
            // as the last one the output layer
            lNeuron.Layers = new Layer[lNeuronCount];
            // Every array is one longer than the neuron count because index 0 is the bias unit.
            // Each neuron above the input layer gets one weight per lower-layer neuron plus slot 0
            // for the bias. Weights[0], and all Weights of the input layer, stay null. Weights get
            // no values here, so they start at zero.
            for (var layer = 0; layer < lNeuronCount; layer++)
            {
                // Inisialize struct properties
                lNeuron.Layers[layer] = new Layer
                {
                    Neurons = neurons[layer],
                    Activation = activationFunction,
                    Output = new float[neurons[layer] + 1],
                    Error = new float[neurons[layer] + 1],
                    Weights = new float[neurons[layer] + 1][],
                    WeightsDelta = new float[neurons[layer] + 1][]
                };

                // Implement the Bias Neuron
                // Putting a value of '1' to the output value constant, enforces
                // the output of just '1'.
                // The index 0 represents the bias neurons/unit
                // It enables the adjustment of the thresholds between inputs and outputs to fit better
                // More specifally, for example, it enables the generation of an output of just 1 even if the sum of weight*input = 0.
                lNeuron.Layers[layer].Output[0] = 1;

                // Skip the bias neuron on the input layer
                // Skip also the output neuron for the weights
                if (layer != 0)
                    // For each neuron of the layer
                    for (var neuron = 1; neuron <= neurons[layer]; neuron++)
                    {
                        // For each weight of the neuron
                        lNeuron.Layers[layer].Weights[neuron] = new float[neurons[layer - 1] + 1];
                        // WeightsDelta mirrors the shape of Weights; backpropagation keeps each
                        // neuron's last step there for the momentum term.
                        lNeuron.Layers[layer].WeightsDelta[neuron] = new float[neurons[layer - 1] + 1];
                    }
            }

            // Inisialize the network
            lNeuron.Epochs = 0;
            // The input layer is always index 0 and the output layer the last index. The trainers
            // walk layers 1..OutputLayerPtr on that basis.
            lNeuron.InputLayerPtr = 0;
            lNeuron.OutputLayerPtr = lNeuron.Layers.Length - 1;
            lNeuron.ErrorFunction = errorFunction;
            // Default stop level for both trainers, which keep running epochs while Error is at or
            // above it.
            lNeuron.ErrorThreshold = 0.001f;

            return lNeuron;
        }
    }
}
