using System;
using System.Collections.Generic;

namespace ElmeRen.SPI.Core.ML.GA
{
	/// <summary>
    /// Implements the base functionality for a GA clan.
    /// </summary>
    [Serializable()]
    public abstract class ClanBase
    {

        #region private global data
        /// <summary>
        /// Mutation rate for all the Clans to follow.
        /// </summary>
        private float _mutationRate = 0.05f;

        /// <summary>
        /// Average Upper bound for most algorithms.
        /// </summary>
        private float _maximum = 1.0f;

        /// <summary>
        /// Children of a Clan.
        /// </summary>
        private List<Genome> _children;
        
        /// <summary>
        /// Parent of a Clan. i.e. the best genome from the progenitor generation.
        /// </summary>
        private Genome _parent;

        /// <summary>
        /// Used for teh acceptance factor of a clan.
        /// </summary>
        private int _acceptance;

        /// <summary>
        /// Current genome length.
        /// </summary>
        private int _genomeLength;

        /// <summary>
        /// Minimum extent of the gene.
        /// </summary>
        private float _minimum;

        /// <summary>
        /// Fitnes Function to use.
        /// </summary>
        private ComputeFitness _fitnessFunction;
        #endregion

        #region properties
        /// <summary>
        /// Set Upper bound for ALL the genomes created under this clan.
        /// </summary>
        public float Maximum
        {
            get { return _maximum; }
            set
            {
                // The bound is pushed to every existing child and to the parent when one exists.
                // _parent is tested directly because the Parent getter throws on null.
                _maximum = value;
                // assign it to children
                foreach (Genome child in this.Children)
                {
                    child.Maximum = value;
                }

                //assign it to Parent
                if (_parent != null)
                    this.Parent.Maximum = value;
            }
        }

        /// <summary>
        /// Set Lower bound for ALL the genomes created under this clan.
        /// </summary>
        public float Minimum
        {
            get { return _minimum; }
            set 
            { 
                // Propagation works as in Maximum, testing _parent directly for the same reason.
                _minimum = value; 
                // assign it to children
                foreach (Genome child in this.Children)
                {
                    child.Minimum = value;
                }

                //assign it to Parent
                if (_parent != null)
                    this.Parent.Minimum = value;
            }
        }


        /// <summary>
        /// Set genome length for all the genomes under this clan.
        /// </summary>
        public int GenomeLength
        {
            get { return _genomeLength; }
            set { _genomeLength = value; }
        }

        
        /// <summary>
        /// Get or Set All the children under this clan.
        /// </summary>
        public List<Genome> Children
        {
            get 
            {
                // The list is created lazily so the propagating setters can loop over Children
                // during construction, before any child exists.
                if (_children == null)
                    _children = new List<Genome>();
                return _children; 
            }
            set { _children = value; }
        }

        /// <summary>
        /// Gets or sets the Parent of the Clan.
        /// </summary>
        public Genome Parent
        {
            get 
            {
                // The parameterless constructor leaves this unset, and any read before a Parent is
                // assigned throws here.
                if (_parent == null)
                    throw new Exception("Parent cannot be null.  Use a non-parameterless constructor.");
                return _parent; 
            }
            set { _parent = value; }
        }

        /// <summary>
        /// Gets or Sets the Mutation rate. The changes will be reflected across all the children/genomes.
        /// </summary>
        public float MutationRate
        {
            get { return _mutationRate; }
            set 
            { 
                // Propagation works as in Maximum, so existing children and the parent take the
                // new rate.
                _mutationRate = value;
                // assign it to children
                foreach (Genome child in this.Children)
                {
                    child.MutationRate = value;
                }

                //assign it to Parent
                if(_parent != null)
                    this.Parent.MutationRate = value;
            }

        }

        /// <summary>
        /// Gets or Sets the Fitness function of the GA. The changes will be reflected across all the children/genomes.
        /// </summary>
        public ComputeFitness FitnessFunction
        {
            get { return _fitnessFunction; }
            set 
            { 
                // Propagation works as in Maximum, and the parent is reached only once it exists.
                _fitnessFunction = value;
                // assign it to children
                foreach (Genome child in this.Children)
                {
                    child.FitnessFunction = value;
                }

                //assign it to Parent
                if (_parent != null)
                    this.Parent.FitnessFunction = value;
            }
        }

        /// <summary>
        /// Gets or Sets the acceptance.
        /// </summary>
        public int Acceptance
        {
            get { return _acceptance; }
            set { _acceptance = value; }
        }
        #endregion

        #region abstract methods

        /// <summary>
        /// Evolve and Update parent.
        /// </summary>
        /// <param name="bestGenome">Best genome of the current generation.</param>
        /// <returns>Returns the Updated Parent.</returns>
        public abstract Genome Evolve(Genome bestGenome);

        #endregion abstract methods

        #region construction

        /// <summary>
        /// Parameterless construction.
        /// </summary>
        public ClanBase() { }

        /// <summary>
        /// Construct Clan with Genome length and fitness function.
        /// </summary>
        /// <param name="genomeLength">Length of each genomes under this clan.</param>
        /// <param name="fitnessFunction">Fitness function.</param>
        public ClanBase(int genomeLength, ComputeFitness fitnessFunction)
        {
            // Length and fitness function are set before the parent is built from them. Minimum
            // and Maximum are still their defaults, 0 and 1.
            this.GenomeLength = genomeLength;
            this.FitnessFunction = fitnessFunction;
            this.Parent = new Genome(this.FitnessFunction, this.MutationRate, this.GenomeLength,true,Minimum,Maximum);
        }

        /// <summary>
        /// Construct Clan with Genome length, fitness function, minimum
        /// and maximum values for genome.
        /// </summary>
        /// <param name="genomeLength">Length of each genomes under this clan.</param>
        /// <param name="fitnessFunction">Fitness function.</param>
        /// <param name="minGeneValue">Min gene value.</param>
        /// <param name="maxGeneValue">Max gene value.</param>
        public ClanBase(int genomeLength, ComputeFitness fitnessFunction, float minGeneValue, float maxGeneValue)
        {
            // Children is empty at this point, so these setters reach no genome. The parent gets
            // the bounds through its own constructor arguments below.
            this.Minimum = minGeneValue;
            this.Maximum = maxGeneValue;
            this.GenomeLength = genomeLength;
            this.FitnessFunction = fitnessFunction;
            this.Parent = new Genome(this.FitnessFunction, this.MutationRate, this.GenomeLength, true, minGeneValue, maxGeneValue);
        }

        /// <summary>
        /// Construct Clan with Genome length, fitness function, mutation rate.
        /// </summary>
        /// <param name="genomeLength">Length of each genomes under this clan.</param>
        /// <param name="fitnessFunction">Fitness function.</param>
        /// <param name="mutationRate">Mutation rate.</param>
        public ClanBase(int genomeLength, ComputeFitness fitnessFunction, float mutationRate) : this(genomeLength, fitnessFunction)
        {
            // The chained constructor built the parent with the default rate of 0.05. This setter
            // then pushes the new rate onto it.
            this.MutationRate = mutationRate;
        }

        /// <summary>
        /// Construct Clan with Genome length, fitness function, mutation rate, minimum
        /// and maximum values for genome.
        /// </summary>
        /// <param name="genomeLength">Length of each genomes under this clan.</param>
        /// <param name="fitnessFunction">Fitness function.</param>
        /// <param name="mutationRate">Mutation rate.</param>
        /// <param name="minGeneValue">Min gene value.</param>
        /// <param name="maxGeneValue">Max gene value.</param>
        public ClanBase(int genomeLength, ComputeFitness fitnessFunction, float mutationRate, float minGeneValue, float maxGeneValue) : this(genomeLength,fitnessFunction,minGeneValue,maxGeneValue)
        {
            // The parent was built with the default rate of 0.05, and this setter overrides it
            // with the given rate.
            this.MutationRate = mutationRate;
        }


        #endregion construction

        #region other methods
        /// <summary>
        /// Built in compete clan. Compares the fitness values of the genomes of an opponent clan with that of the parent in
        /// the current clan. If the children of the opponent clan are found to be better than the parent under current clan, 
        /// the acceptance parameter of the current clan is incremented by the number of children in the opponent clan whos
        /// fitness value is greater than that of the parent in the current clan.
        /// </summary>
        /// <param name="opponent">Opponent clan.</param>
        /// <param name="bestGenome">Best genome of the current generation.</param>
        /// <returns>Returns the number of children counted in this call (stats purpose alone).</returns>
        internal virtual int CompeteClan(GenericClan opponent, Genome bestGenome)
        {
            // Only opponent children with fitness strictly greater than this parent's are counted.
            int numChanged = 0;
            foreach (Genome g in opponent.Children)
            {
                if (g.Fitness > this.Parent.Fitness)
                    numChanged++;
            }

            // Acceptance accumulates across calls and is never reset here.
            this.Acceptance += numChanged;

            return numChanged;
        }

        /// <summary>
        /// Built in competeition between children and the parent. Returns the parent with the better fitness values.
        /// </summary>
        /// <param name="bestChild">Chid to compete.</param>
        /// <param name="bestGenome">Best genome of the current generation.</param>
        /// <returns>Returns the best genome of the two.</returns>
        internal virtual Genome CompeteParent(Genome bestChild, Genome bestGenome)
        {
            // Lower fitness wins, and a tie keeps the current parent.
            if (bestChild.Fitness < this.Parent.Fitness)
                return bestChild;
            else
                return this.Parent;
        }


        /// <summary>
        /// Built in compete Children. Returns the best child with the lowest fitness value.
        /// </summary>
        /// <returns>Returns the best child.</returns>
        internal virtual Genome CompeteChildren()
        {
            Genome bestChild = null;
            // Starting from MaxValue lets any finite fitness replace it. With no children, null is
            // returned.
            float bestFitness = float.MaxValue;
            float fit;
            foreach(Genome child in this.Children)
            {
                // ComputeFitness is called on every child on each call. Ties keep the earlier
                // child.
                fit = child.ComputeFitness();
                if (fit < bestFitness)
                {
                    bestChild = child;
                    bestFitness = child.Fitness;
                }
            }

            return bestChild;
        }


        /// <summary>
        /// Creates children for the parent and the evolution continues.  One can create children fromParen or fresh.
        /// If fromparent, then the children will have the same properties as the parent and are created by cloning.
        /// If not from parent, the children are created as new genomes using the properties of the clan.
        /// </summary>
        /// <param name="numChildren">Number of children to create.</param>
        /// <param name="fromParent">True if to create from parent.</param>
        public void CreateChildren(int numChildren, bool fromParent)
        {
            // The list is replaced, not appended to, so earlier children are dropped, and
            // numChildren 0 leaves it empty.
            this.Children = new List<Genome>();
            for (int i = 0; i < numChildren; i++)
            {
                // Cloning reads Parent, so this path throws when no parent has been set.
                if(fromParent)
                    this.Children.Add(this.Parent.CreateChild());
                else
                    this.Children.Add(new Genome(this._fitnessFunction,this._mutationRate,this._genomeLength,true,this.Minimum,this.Maximum));
            }
        }
        #endregion other methods

    }
}
