using System;

namespace ElmeRen.SPI.Core.ML.GA
{
	/// <summary>
    /// Generic Clan that evolves (using GA). You can set properties and call this class. This is the
    /// default implementation.
    /// </summary>
    [Serializable()]
    public class GenericClan : ClanBase
    {
        #region private data
        /// <summary>
        /// Crossover rate for the GA.
        /// </summary>
        private float _crossoverRate = 0.8f;

        /// <summary>
        /// Shared random object by all GenericClans.
        /// </summary>
        private static Random _rnd = new Random();
        #endregion private data

        #region properties
        /// <summary>
        /// Gets or Sets the Crossover rate for the GenericClan.
        /// </summary>
        public float CrossoverRate
        {
            get { return _crossoverRate; }
            set { _crossoverRate = value; }
        }
        #endregion properties

        #region construction
        /// <summary>
        /// Parameterless construction.
        /// </summary>
        public GenericClan() : base() { }
        /// <summary>
        /// Constructs with Length and fitness function
        /// Does not include mutation rate. Mutation rate is defaulted to 0.05.
        /// </summary>
        /// <param name="genomeLength">Length of the genome of the Clan.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        public GenericClan(int genomeLength, ComputeFitness fitnessFunction) : base(genomeLength,fitnessFunction) { }
        /// <summary>
        /// Constructs with Length , fitness function, minimum and maximum gene values.
        /// </summary>
        /// <param name="genomeLength">Length of the genome of the Clan.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="minGeneValue">Min gene value.</param>
        /// <param name="maxGeneValue">Max gene value.</param>
        public GenericClan(int genomeLength, ComputeFitness fitnessFunction, float minGeneValue, float maxGeneValue) : base(genomeLength, fitnessFunction, minGeneValue, maxGeneValue) { }
        /// <summary>
        /// Constructs with Length , fitness function, mutation rate.
        /// </summary>
        /// <param name="genomeLength">Length of the genome of the Clan.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="mutationRate">Mutation rate to use.</param>
        public GenericClan(int genomeLength, ComputeFitness fitnessFunction, float mutationRate) : base(genomeLength, fitnessFunction, mutationRate) { }
        /// <summary>
        /// Constructs with Length , fitness function, mutation rate, 
        /// minimum and maximum gene values.
        /// </summary>
        /// <param name="genomeLength">Length of the genome of the Clan.</param>
        /// <param name="fitnessFunction">Fitness function to use.</param>
        /// <param name="mutationRate">Mutation rate to use.</param>
        /// <param name="minGeneValue">Min gene value.</param>
        /// <param name="maxGeneValue">Max gene value.</param>
        public GenericClan(int genomeLength, ComputeFitness fitnessFunction, float mutationRate, float minGeneValue, float maxGeneValue) : base(genomeLength, fitnessFunction, mutationRate, minGeneValue, maxGeneValue) { }
        #endregion construction

        #region methods
        /// <summary>
        /// Evolve the GA clan. Crosses the parent with the best genome, mutates the offspring
        /// and keeps the better of the parent and the best child.
        /// </summary>
        /// <param name="bestGenome">Best genome of the previous generation.</param>
        /// <returns>returns the Parent (evolved).</returns>
        public override Genome Evolve(Genome bestGenome)
        {
            Genome c1, c2, bestChild;

            // The parent's fitness is refreshed first because CompeteParent reads Parent.Fitness.
            this.Parent.ComputeFitness();
            // Crossover happens with probability CrossoverRate; at 0.8 it happens in about 8 calls
            // out of 10. All GenericClans share _rnd, and System.Random is not thread-safe, so
            // clans must evolve one at a time.
            if (_rnd.NextDouble() < this.CrossoverRate)
            {
                // Crossing the parent with the best genome yields two offspring. Both are mutated
                // and appended to the children already present.
                this.Parent.Crossover(ref bestGenome, out c1, out c2);
                c1.Mutate();
                c2.Mutate();
                this.Children.Add(c1);
                this.Children.Add(c2);
            }

            // All children are evaluated, including the new offspring. The result is null only
            // when the clan has no children.
            bestChild = base.CompeteChildren();
            if (bestChild != null)
                this.Parent = base.CompeteParent(bestChild, bestGenome);
            return this.Parent;
        }
        #endregion methods
    }
}
