using System;

namespace ElmeRen.SPI.Core.ML.GA
{
    /// <summary>
    /// Generic GA implementation that uses the GenericClans and Population classes or any other custom made classes.
    /// </summary>
    /// <typeparam name="pT">Population GA.</typeparam>
    [Serializable()]
    public class GenericGA<pT> : GeneticBase<pT> where pT : PopulationBase, new()
    {
        #region construction
        /// <summary>
        /// Construct with Genome length.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="stopCondition">Stop condition</param>
        public GenericGA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition) : base(genomeLength, fitnessFunction, stopCondition) { }
        /// <summary>
        /// Construct with Genome length, population size and number of clans.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="populationSize">Initial population size.</param>
        /// <param name="clanNumber">Number of clan.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="stopCondition">Stop condition</param>
        public GenericGA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition, int populationSize, int clanNumber) : base(genomeLength, fitnessFunction, stopCondition, populationSize, clanNumber) { }
        /// <summary>
        /// Construct with Genome length, population size, number of clans, mutation  rate.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="populationSize">Initial population size.</param>
        /// <param name="clanNumber">Number of clan.</param>
        /// <param name="mutationRate">Mutation rate.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="stopCondition">Stop condition</param>
        public GenericGA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition, int populationSize, int clanNumber, float mutationRate) : base(genomeLength, fitnessFunction, stopCondition, populationSize, clanNumber, mutationRate) { }
        /// <summary>
        /// Construct with Genome length, population size, number of clans, mutation and crossover rates.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="populationSize">Initial population size.</param>
        /// <param name="clanNumber">Number of clan.</param>
        /// <param name="mutationRate">Mutation rate.</param>
        /// <param name="crossoverRate">Crossover rate.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="stopCondition">Stop condition</param>
        public GenericGA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition, int populationSize, int clanNumber, float mutationRate, float crossoverRate) : base(genomeLength, fitnessFunction, stopCondition, populationSize, clanNumber, mutationRate, crossoverRate) { }
        /// <summary>
        /// Construct with Genome length, population, number of clans, mutation and crossover rates,
        /// min and max gene values.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="populationSize">Initial population size.</param>
        /// <param name="clanNumber">Number of clan.</param>
        /// <param name="mutationRate">Mutation rate.</param>
        /// <param name="crossoverRate">Crossover rate.</param>
        /// <param name="minGeneVal">Min gene value.</param>
        /// <param name="maxGeneVal">Max gene value.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="stopCondition">Stop condition</param>
        public GenericGA(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition, int populationSize, int clanNumber, float mutationRate, float crossoverRate, float minGeneVal, float maxGeneVal) : base(genomeLength, fitnessFunction, stopCondition, populationSize, clanNumber, mutationRate, crossoverRate, minGeneVal, maxGeneVal) { }
        #endregion construction

        #region methods
        /// <summary>
        /// Initialize the population.
        /// </summary>
        public override void Initialize()
        {
            // Initialization is left entirely to the population type.
            this.Population.Initialize();
        }

        /// <summary>
        /// Run generations until the stop condition is met.
        /// </summary>
        public override void Execute()
        {
            // Each run starts counting from zero, even if a previous run advanced the counter.
            this.GenerationCounter = 0;
            this.IsRunning = true;
            // A do-while runs at least one generation before the stop condition is ever consulted.
            do
            {
                this.CreateNextGeneration();
                // The counter is incremented before the check, so the stop condition sees 1 after
                // the first generation, together with the population's BestGenome.
                this.GenerationCounter++;
            } while (!this.StopCondition(this.Population.BestGenome, this.GenerationCounter));
            // This is reached only on normal exit. An exception from a generation or the stop
            // condition leaves IsRunning true.
            this.IsRunning = false;
        }

        /// <summary>
        /// Evolve the population and allocate the next generation.
        /// </summary>
        public override void CreateNextGeneration()
        {
            // The current generation is evolved before children are allocated for the next.
            this.Population.Evolve();
            this.Population.AllocateChildren();
        }
        #endregion methods
    }
}
