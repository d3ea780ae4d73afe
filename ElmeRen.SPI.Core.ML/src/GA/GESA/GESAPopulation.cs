/*
 * Extends the generic clan-based population with a mutation decay factor, which the GESA loop
 * multiplies into MutationRate before every generation.
 */
using System;
namespace ElmeRen.SPI.Core.ML.GA.GESA {
    [Serializable]
    public class GESAPopulation : GenericPopulation<GESAClan> {
        /// <summary>
        /// The default 0.9999 leaves about 0.905 of the starting rate after 1000 generations. At 1
        /// there is no decay, and above 1 the rate grows.
        /// </summary>
        float _alphaTMutation = 0.9999f;

        public GESAPopulation() {
        }

        public GESAPopulation(int genomeLength, ComputeFitness fitnessFunction)
            : base(genomeLength, fitnessFunction) {
        }

        public GESAPopulation(int genomeLength, int populationSize, int clanNumber, ComputeFitness fitnessFunction)
            : base(genomeLength, populationSize, clanNumber, fitnessFunction) {
        }

        public GESAPopulation(int genomeLength, int populationSize, int clanNumber, float mutationRate, ComputeFitness fitnessFunction)
            : base(genomeLength, populationSize, clanNumber, mutationRate, fitnessFunction) {
        }

        public GESAPopulation(int genomeLength, int populationSize, int clanNumber, float mutationRate, float minGeneVal, float maxGeneVal, ComputeFitness fitnessFunction)
            : base(genomeLength, populationSize, clanNumber, mutationRate, 0, minGeneVal, maxGeneVal, fitnessFunction) {

        }

        /// <summary>
        /// The setter takes any value without checking it.
        /// </summary>
        public float AlphaTMutation { get { return _alphaTMutation; } set { _alphaTMutation = value; } }
    }
}
