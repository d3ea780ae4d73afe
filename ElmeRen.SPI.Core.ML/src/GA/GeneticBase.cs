using System;

namespace ElmeRen.SPI.Core.ML.GA
{
    /// <summary>
    /// Class that implements the basic functionality for any GA instance.
    /// </summary>
    /// <typeparam name="pT">Population based class for Genetic Algorithm. </typeparam>
    [Serializable()]
    public abstract class GeneticBase<pT> where pT : PopulationBase, new()
    {
        #region private data

        /// <summary>
        /// Mutation rate for all the Clans to follow.
        /// </summary>
        private float _mutationRate = 0.05f;

        /// <summary>
        /// Crossover rate for the GA.
        /// </summary>
        private float _crossoverRate = 0.8f;

        /// <summary>
        /// Average Upper bound for most algorithms.
        /// </summary>
        private float _maximum = 1.0f;

        /// <summary>
        /// Stop condition for the GA.
        /// </summary>
        private EvolutionStopCondition _stopCondition;

        /// <summary>
        /// Current Population object. Contains all the necessary components of a generation.
        /// </summary>
        private pT _population = new pT();

        /// <summary>
        /// Fitnes Function to use.
        /// </summary>
        private ComputeFitness _fitnessFunction;

        /// <summary>
        /// Minimum extent of the gene.
        /// </summary>
        private float _minimum;

        /// <summary>
        /// Genome length.
        /// </summary>
        private int _genomeLength;

        /// <summary>
        /// Generation counter.
        /// </summary>
        private int _generationCounter;

        /// <summary>
        /// Is the GA running?
        /// </summary>
        private bool _isRunning;
        #endregion private data

        #region properties

        /// <summary>
        /// Gets or Sets the IsRunning.
        /// </summary>
        public bool IsRunning
        {
            get { return _isRunning; }
            // Execute sets this flag on entry and clears it on normal exit.
            set { _isRunning = value; }
        }
        
        
        /// <summary>
        /// Set Upper bound for ALL the genomes created under the GA.
        /// </summary>
        public float Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                // The GA keeps its own copy and forwards the value to the population at set time.
                this.Population.Maximum = value;
            }
        }


        /// <summary>
        /// Gets or Sets the minimum extent of the genes.
        /// </summary>
        public float Minimum
        {
            get { return _minimum; }
            set 
            {
                _minimum = value;
                // The value is forwarded to the population at set time, like Maximum.
                this.Population.Minimum = value;
            }
        }
        /// <summary>
        /// Gets or Sets the generation counter.
        /// </summary>
        public int GenerationCounter
        {
            get { return _generationCounter; }
            // Execute resets this counter to 0 on each run.
            set { _generationCounter = value; }
        }


        /// <summary>
        /// Gets or Sets the current fitness function to use.
        /// </summary>
        public ComputeFitness FitnessFunction
        {
            get { return _fitnessFunction; }
            set 
            {
                _fitnessFunction = value;
                // The population gets the function now. Clans built afterwards depend on how the
                // population applies it.
                this.Population.FitnessFunction = value;
            }
        }


        /// <summary>
        /// Gets or Sets the genome length of the population.
        /// </summary>
        public int GenomeLength
        {
            get { return _genomeLength; }
            set 
            { 
                _genomeLength = value;
                // The length is stored and forwarded to the population at set time.
                this.Population.GenomeLength = value;
            }
        }


        /// <summary>
        /// Gets or Sets the mutation rate for the population.
        /// </summary>
        public float MutationRate
        {
            get { return _mutationRate; }
            // Only the GA and population values change here. Whether existing clans follow depends
            // on the population's override of MutationRate.
            set { _mutationRate = value;
                    this.Population.MutationRate = this._mutationRate;
            }
        }

        /// <summary>
        /// Gets or Sets the crossover rate for the population.
        /// </summary>
        public float CrossoverRate
        {
            get { return _crossoverRate; }
            set 
            { 
                _crossoverRate = value;
                // The rate is forwarded to the population. GenericClan keeps its own
                // CrossoverRate, which a population must pass on itself.
                this.Population.CrossoverRate = this._crossoverRate;
            }
        }

        /// <summary>
        /// Gets or Sets the stop condition for the GA.
        /// </summary>
        public EvolutionStopCondition StopCondition
        {
            get
            {
                // A missing condition surfaces only here, which Execute reaches after the first
                // generation.
                if (_stopCondition == null)
                    throw new Exception("Stop condition cannot be null.");
                else
                    return _stopCondition; 
            }
            set { _stopCondition = value; }
        }
        /// <summary>
        /// Gets or Sets the population sets for the GA.
        /// </summary>
        public pT Population
        {
            get { return _population; }
            // Values are forwarded only at set time, so a population assigned here keeps its own
            // settings, not the GA's.
            set { _population = value; }
        }
        #endregion properties

        #region abstract methods
        /// <summary>
        /// Initialize the GA.
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Run the GA.
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Create the next generation (evolve).
        /// </summary>
        public abstract void CreateNextGeneration();
        #endregion abstract methods

        #region construction
        /// <summary>
        /// Construct with Genome length.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="stopCondition">Stop condition</param>
        public GeneticBase(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition)
        {
            // The field initializer has already created the population, so these setters can
            // forward to it.
            this.GenomeLength = genomeLength;
            this.FitnessFunction = fitnessFunction;
            this.StopCondition = stopCondition;
        }

        /// <summary>
        /// Construct with Genome length, population size and number of clans.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="populationSize">Initial population size.</param>
        /// <param name="clanNumber">Number of clan.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="stopCondition">Stop condition</param>
        public GeneticBase(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition, int populationSize, int clanNumber)
            : this(genomeLength, fitnessFunction, stopCondition)
        {
            // These values go straight to the population, and the GA keeps no copy of them.
            this.Population.PopulationSize = populationSize;
            this.Population.ClanNumber = clanNumber;
        }

        /// <summary>
        /// Construct with Genome length, population size, number of clans and mutation rate.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="populationSize">Initial population size.</param>
        /// <param name="clanNumber">Number of clan.</param>
        /// <param name="mutationRate">Mutation rate.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="stopCondition">Stop condition</param>
        public GeneticBase(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition, int populationSize, int clanNumber, float mutationRate)
            : this(genomeLength, fitnessFunction, stopCondition,populationSize,clanNumber)
        {
            // The chained constructor has already set size and clan count, and the rate is
            // forwarded after them.
            this.MutationRate = mutationRate;
        }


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
        public GeneticBase(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition, int populationSize, int clanNumber, float mutationRate, float crossoverRate)
            : this(genomeLength, fitnessFunction, stopCondition,populationSize,clanNumber, mutationRate)
        {
            // The crossover rate is forwarded last, after the chained constructor sets the
            // mutation rate.
            this.CrossoverRate = crossoverRate;
        }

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
        public GeneticBase(int genomeLength, ComputeFitness fitnessFunction, EvolutionStopCondition stopCondition, int populationSize, int clanNumber, float mutationRate, float crossoverRate, float minGeneVal, float maxGeneVal)
            : this(genomeLength,fitnessFunction,stopCondition,populationSize,clanNumber,mutationRate,crossoverRate)
        {
            // Both bounds are forwarded to the population. Neither setter reads the other, so
            // their order does not matter here.
            this.Maximum = maxGeneVal;
            this.Minimum = minGeneVal;
        }


        #endregion construction
    }//end of GeneticBase
}
