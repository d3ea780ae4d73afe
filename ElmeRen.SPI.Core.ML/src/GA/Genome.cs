using System;

namespace ElmeRen.SPI.Core.ML.GA {
   
    [Serializable]
    public class Genome {
        private float[] _genes;
        private ComputeFitness _fitnessFunction;
        /// <summary>
        /// Starts at float.MaxValue so an unscored genome ranks worst until ComputeFitness runs.
        /// </summary>
        private float _fitness = float.MaxValue;
        private float _mutationRate = 0.05f;
        private float _maximum = 1f;
        private float _minimum;
        /// <summary>
        /// Shared by all genomes; System.Random is not thread-safe, so genomes should not be
        /// mutated from several threads at once.
        /// </summary>
        private static Random _random = new Random();

        public float Maximum { get { return _maximum;} set { _maximum = value;} }
      
        public float Minimum { get { return _minimum;} set { _minimum = value;} }

        /// <summary>
        /// Gets the fitness of this gene. A lower value is better.
        /// </summary>
        public float Fitness { get { return _fitness;} }

        public ComputeFitness FitnessFunction { get { return _fitnessFunction; } 
            set { _fitnessFunction = value; } }

        public float[] Genes { get { return _genes;} }

        public float MutationRate { get { return _mutationRate;} set { _mutationRate = value;} }

        /// <summary>
        /// Creates a genome without genes. Must call computeFitness manually.
        /// </summary>
        /// <param name="fitnessFunction">The algorithm used to compute the fitness</param>
        /// <param name="mutationRate">The amount of mutation expected</param>
        public Genome(ComputeFitness fitnessFunction, float mutationRate) {
            this._fitnessFunction = fitnessFunction;
            this._mutationRate = mutationRate;
        }

        /// <summary>
        /// Creates a randomly generated genome with random genes. Must call computeFitness manually.
        /// </summary>
        /// <param name="fitnessFunction">The algorithm used to compute the fitness</param>
        /// <param name="mutationRate">The amount of mutation expected</param>
        /// <param name="genomeLength">The length of the genomes that this genome is to produce</param>
        public Genome(ComputeFitness fitnessFunction, float mutationRate, int genomeLength)
            : this(fitnessFunction, mutationRate, genomeLength, true) {
        }

        /// <summary>
        /// Creates a randomly generated genome with random genes. Must call computeFitness manually.
        /// </summary>
        /// <param name="fitnessFunction">The algorithm used to compute the fitness</param>
        /// <param name="mutationRate">The amount of mutation expected</param>
        /// <param name="genomeLength">The length of the genomes that this genome is to produce</param>
        /// <param name="createGenes">Whether or not to create random genes</param>
        public Genome(ComputeFitness fitnessFunction, float mutationRate, int genomeLength, bool createGenes)
            : this(fitnessFunction, mutationRate) {
            // Without createGenes every gene stays 0, which Crossover relies on before copying
            // parent genes in.
            this._genes = new float[genomeLength];
            if(createGenes)
                CreateGenes();
        }

        /// <summary>
        /// Creates a randomly generated genome with random genes. Must call computeFitness manually.
        /// </summary>
        /// <param name="fitnessFunction">The algorithm used to compute the fitness</param>
        /// <param name="mutationRate">The amount of mutation expected</param>
        /// <param name="genomeLength">The length of the genomes that this genome is to produce</param>
        /// <param name="createGenes">Whether or not to create random genes</param>
        /// <param name="minValue">The minimum value a gene requires</param>
        /// <param name="maxValue">The maximum value a gene requires</param>
        public Genome(ComputeFitness fitnessFunction, float mutationRate, int genomeLength, bool createGenes, float minValue, float maxValue)
            : this(fitnessFunction, mutationRate) {
            // Bounds are set before CreateGenes because GenerateGene reads them.
            this.Minimum = minValue;
            this.Maximum = maxValue;
            this._genes = new float[genomeLength];
            if(createGenes)
                CreateGenes();
        }
        /// <summary>
        /// Creates a new instance of Genome with provided genes and a fitness function, it must be invoked manually to compute fitness.
        /// </summary>
        /// <param name="fitnessFunction">The algorithm used to compute the fitess</param>
        /// <param name="mutationRate">The amount of mutation expected</param>
        /// <param name="genes">A string of values representing the genes</param>
        public Genome(ComputeFitness fitnessFunction, float mutationRate, ref float[] genes)
            : this(fitnessFunction, mutationRate) {
                // Copies the caller's array so later changes to it do not reach this genome.
                _genes = new float[genes.Length];
                genes.CopyTo(_genes, 0);
        }

        /// <summary>
        /// Copy constructor. Creates a new genome that contains the same genes as the provided genome.
        /// </summary>
        /// <param name="parent">The parent genome</param>
        public Genome(Genome parent) {
            this._fitnessFunction = parent.FitnessFunction;
            this._genes = new float[parent.Genes.Length];
            this._mutationRate = parent.MutationRate;
            this._minimum = parent.Minimum;
            this._maximum = parent.Maximum;
            parent.Genes.CopyTo(_genes, 0);
        }

        /// <summary>
        /// Returns a new genome mutated from this one. This is based on asexual reproduction.
        /// </summary>
        /// <returns>A new child</returns>
        public Genome CreateChild() {
            // Mutating a copy leaves this genome unchanged.
            Genome child = new Genome(this);
            child.Mutate();
            return child;
        }

        private void CreateGenes() {
            for(int i = 0; i < _genes.Length; i++) {
                _genes[i] = GenerateGene();
            }
        }

        /// <summary>
        /// Generates a gene bounded by the current genomes minimum and maximum.
        /// </summary>
        /// <returns>A new gene value</returns>
        private float GenerateGene() {
            // Uniform in [Minimum, Maximum); with Minimum 2 and Maximum 5, a draw of 0.5 gives
            // 3.5.
            return (float)((Maximum - Minimum) * _random.NextDouble() + Minimum);
        }

        public void Mutate() {
            for(int i = 0; i < Genes.Length; i++) {
                // Each gene mutates independently with probability MutationRate, so a rate of 0.05
                // on 100 genes changes about 5 on average.
                if(_random.NextDouble() < MutationRate) {
                    // Equal chance of a step up or down, each step in [0, 1).
                    if(_random.NextDouble() < 0.5)
                        _genes[i] += (float)_random.NextDouble();
                    else {
                        _genes[i] -= (float)_random.NextDouble();
                        // Only the downward step is clamped to Minimum; an upward step can exceed
                        // Maximum.
                        if(_genes[i] < Minimum)
                            _genes[i] = Minimum;
                    }

                }
            }
        }

        /// <summary>
        /// Creates two genome children using the crossover algorithm.
        /// </summary>
        /// <param name="genome2">The other parent</param>
        /// <param name="child1">The resulting child</param>
        /// <param name="child2">The resulting child</param>
        public void Crossover(ref Genome genome2, out Genome child1, out Genome child2) {
            // Pivot lies in [0, Length); at 0, child1 is a copy of genome2 and child2 a copy of
            // this genome.
            int pivot = (int)((float)_random.NextDouble() * Genes.Length);
            child1 = new Genome(FitnessFunction, MutationRate, Genes.Length, false, Minimum, Maximum);
            child2 = new Genome(FitnessFunction, MutationRate, Genes.Length, false, Minimum, Maximum);

            // Assumes genome2 has at least as many genes as this genome.
            for(int i = 0; i < Genes.Length; i++) {
                if(i < pivot) {
                    child1.Genes[i] = this.Genes[i];
                    child2.Genes[i] = genome2.Genes[i];
                }
                else {
                    child1.Genes[i] = genome2.Genes[i];
                    child2.Genes[i] = this.Genes[i];
                }
            }
        }

        /// <summary>
        /// Computes the fitness of this gene using the fitness function given to it.
        /// </summary>
        /// <returns>The fitness for this gene</returns>
        public float ComputeFitness() {
            // Caches the result so the Fitness property returns it without recomputing.
            _fitness = FitnessFunction(Genes);
            return _fitness;
        }

    }
}
