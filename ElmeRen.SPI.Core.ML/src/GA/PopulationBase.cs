using System;

namespace ElmeRen.SPI.Core.ML.GA
{
    /// <summary>
    /// Base population class. All Populations should derive from this class.
    /// </summary>
    /// <remarks> Implements all the basic functionality that any Population has to have.</remarks>
    [Serializable()]
    public abstract class PopulationBase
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
        /// Current population size.
        /// </summary>
        private int _populationSize = 100;

        /// <summary>
        /// Number of clans to create.
        /// </summary>
        private int _clanNumber = 10;

        /// <summary>
        /// BestGenome is the Genome (of current population) the best fitness value.
        /// </summary>
        private Genome _bestGenome;

        /// <summary>
        /// Minimum extent of the gene.
        /// </summary>
        private float _minimum;

        /// <summary>
        /// Genome length.
        /// </summary>
        private int _genomeLength;

        /// <summary>
        /// Fitnes Function to use.
        /// </summary>
        private ComputeFitness _fitnessFunction;
        #endregion private data

        #region properties
        /// <summary>
        /// Average Upper bound for the Genome values.
        /// </summary>
        public virtual float Maximum
        {
            get { return _maximum; }
            set 
            { 
                // The base setter only stores the value. A derived population can override it to
                // forward the bound to its clans.
                _maximum = value;
            }
        }

        /// <summary>
        /// Average Lower bound for the Genome values.
        /// </summary>
         public virtual float Minimum
        {
            get { return _minimum; }
            set 
            { 
                // This only stores the value, and overrides decide whether clans receive it.
                _minimum = value;
            }
        }

        /// <summary>
        /// Crossover rate for the GA algorithm.
        /// </summary>
        public virtual float CrossoverRate
        {
            get { return _crossoverRate; }
            // This only stores the value, and no range check is applied.
            set { _crossoverRate = value; }
        }

        /// <summary>
        /// Genome length for the GA algorithm.
        /// </summary>
        public virtual int GenomeLength
        {
            get { return _genomeLength; }
            set
            {
                // This only stores the value. Overrides can forward it to clans created
                // afterwards.
                _genomeLength = value;
            }
        }

        /// <summary>
        /// Get or Set the new population size.
        /// </summary>
        public int PopulationSize
        {
            get { return _populationSize; }
            // The default is 100, and any int is stored as given.
            set { _populationSize = value; }
        }

        /// <summary>
        /// Average mutation rate of the algorithm.
        /// </summary>
        public virtual float MutationRate
        {
            get { return _mutationRate; }
            // This only stores the value. Overrides decide whether existing clans receive it.
            set { _mutationRate = value; }
        }

        /// <summary>
        /// Gets or Sets the number of clans to use.
        /// </summary>
        public int ClanNumber
        {
            get { return _clanNumber; }
            // The default is 10, and any int is stored as given.
            set { _clanNumber = value; }
        }

        /// <summary>
        /// Best genome of the current population.
        /// </summary>
        public Genome BestGenome
        {
            get { return _bestGenome; }
            // This stays null until a derived population assigns it. GenericGA hands it to the
            // stop condition after each generation.
            set { _bestGenome = value; }
        }
        
        /// <summary>
        /// Gets or Sets the fitness function.
        /// </summary>
        public virtual ComputeFitness FitnessFunction
        {
            get { return _fitnessFunction; }
            // This only stores the function. Overrides decide how it reaches clans and genomes.
            set { _fitnessFunction = value; }
        }
        #endregion properties

        #region abstract methods
        /// <summary>
        /// Initialize the population.
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Evolve component. updates the current generation.
        /// </summary>
        public abstract void Evolve();

        /// <summary>
        /// Allocate next generation.
        /// </summary>
        public abstract void AllocateChildren();
        #endregion abstract methods

        #region construction
        /// <summary>
        /// Parameterless construction.
        /// </summary>
        public PopulationBase() { }

        /// <summary>
        /// Construct with only Genome length.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        public PopulationBase(int genomeLength, ComputeFitness fitnessFunction)
        {
            // These setters are virtual, so when called from this constructor they run derived
            // overrides before the derived constructor body. GeneticBase itself builds populations
            // through the parameterless constructor.
            this.GenomeLength = genomeLength;
            this.FitnessFunction = fitnessFunction;
        }

        /// <summary>
        /// Construct with Genome length, population size and number of clans.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="populationSize">Initial population size.</param>
        /// <param name="clanNumber">Number of clan.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        public PopulationBase(int genomeLength, int populationSize, int clanNumber, ComputeFitness fitnessFunction)
            : this(genomeLength,fitnessFunction)
        {
            // Size and clan count are plain fields, so they are stored without going through an
            // override.
            this.PopulationSize = populationSize;
            this.ClanNumber = clanNumber;
        }

        /// <summary>
        /// Construct with Genome length, population size, number of clans and mutation rate.
        /// </summary>
        /// <param name="genomeLength">Genome length.</param>
        /// <param name="populationSize">Initial population size.</param>
        /// <param name="clanNumber">Number of clan.</param>
        /// <param name="mutationRate">Mutation rate.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        public PopulationBase(int genomeLength, int populationSize, int clanNumber, float mutationRate, ComputeFitness fitnessFunction)
            : this(genomeLength, populationSize, clanNumber,fitnessFunction)
        {
            // The rate is set through the virtual setter after length, fitness function, size and
            // clan count.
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
        public PopulationBase(int genomeLength, int populationSize, int clanNumber, float mutationRate, float crossoverRate, ComputeFitness fitnessFunction)
            : this(genomeLength, populationSize, clanNumber, mutationRate,fitnessFunction)
        {
            // The crossover rate is applied last of the rates, through the virtual setter.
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
        public PopulationBase(int genomeLength, int populationSize, int clanNumber, float mutationRate, float crossoverRate, float minGeneVal, float maxGeneVal, ComputeFitness fitnessFunction)
            :this(genomeLength,populationSize,clanNumber,mutationRate,crossoverRate,fitnessFunction)
        {
            // Maximum is set before Minimum, both through virtual setters, and no check ties the
            // two together.
            this.Maximum = maxGeneVal;
            this.Minimum = minGeneVal;
        }
        #endregion construction
    }
}
