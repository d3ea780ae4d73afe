using System;

namespace ElmeRen.SPI.Core.ML.GA
{
    /// <summary>
    /// Computes the fitness of a string of genes. A lower value is better.
    /// </summary>
    /// <param name="genes">The genes to score.</param>
    /// <returns>The fitness of the genes.</returns>
    public delegate float ComputeFitness(float[] genes);

    /// <summary>
    /// Tells the GA whether to stop. It is asked once after every generation.
    /// </summary>
    /// <param name="bestGenome">Best genome of the current population.</param>
    /// <param name="generation">Number of generations run so far.</param>
    /// <returns>True to stop the evolution.</returns>
    public delegate bool EvolutionStopCondition(Genome bestGenome, int generation);
}
