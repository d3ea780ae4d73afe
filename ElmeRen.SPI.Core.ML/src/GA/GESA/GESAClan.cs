using System;
namespace ElmeRen.SPI.Core.ML.GA.GESA {
    /// <summary>
    /// Clan of the guided evolutionary simulated annealing. Its parent may give way to a worse
    /// child with the probability exp(-(child - parent) / temperature), and the temperature
    /// cools on every such competition.
    /// </summary>
    [Serializable]
    public class GESAClan : GenericClan {
        float _temperature = 1f;
        float _alphaT = 0.99f;
        static Random _random = new Random();

        public GESAClan() : base() {
        }

        internal override Genome CompeteParent(Genome bestChild, Genome bestGenome) {
            Genome winner = base.CompeteParent(bestChild, bestGenome);
            // a worse child may still be accepted while the clan is hot
            if(winner != bestChild &&
                _random.NextDouble() < Math.Exp(-(bestChild.Fitness - Parent.Fitness) / _temperature))
                winner = bestChild;
            _temperature *= _alphaT;
            return winner;
        }
    }
}
