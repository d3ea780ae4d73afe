/*
 * Runs a genetic search in which the mutation rate shrinks by a constant factor every generation.
 * The class uses GenericGA with a GESAPopulation and overrides only Execute; its constructors pass
 * their settings on to the base. Execute reads the population's AlphaTMutation factor and loops
 * until the caller's stop condition returns true.
 */
using System;
namespace ElmeRen.SPI.Core.ML.GA.GESA {
    [Serializable]
    public class GESA : GenericGA<GESAPopulation> {
        
        public GESA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition)
            : base(genomeLength, fitnessFunction, stopCondition) {
        }

        public GESA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition,
                    int populationSize, int clanNumber)
            : base(genomeLength, fitnessFunction, stopCondition, populationSize, clanNumber) {
        }

        public GESA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition,
            int populationSize, int clanNumber, float mutationRate)
            : base(genomeLength, fitnessFunction, stopCondition, populationSize, clanNumber, mutationRate) {
            
        }

        public GESA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition,
                  int populationSize, int clanNumber, float mutationRate, float minGeneVal, float maxGeneVal)
            : base(genomeLength, fitnessFunction, stopCondition, populationSize, clanNumber, mutationRate, 0, minGeneVal, maxGeneVal) {

        }

        #region GenericGA<GESAPopulation> Members

        /// <summary>
        /// Each pass decays the mutation rate, builds one generation, counts it, and then passes
        /// the best genome and the count to StopCondition.
        /// </summary>
        public override void Execute() {
            GenerationCounter = 0;
            IsRunning = true;
            // A do-while always runs at least one generation, even when the stop condition would
            // already hold.
            do {
                // The decay comes before the first generation too, so even generation 1 uses a
                // reduced rate. With factor 0.9999 and a starting rate of 0.05, the rate after
                // 10000 generations is about 0.05 × 0.368 ≈ 0.018.
                Population.MutationRate *= Population.AlphaTMutation;
                CreateNextGeneration();
                GenerationCounter++;
            } while(!StopCondition(Population.BestGenome, GenerationCounter));
            IsRunning = false;
        }

        #endregion
    }
}
