/*
 * Runs a genetic algorithm whose population is split into clans of type cT, each holding a parent
 * genome and its own children. Settings assigned on the population are pushed down to every clan
 * already in Clans and, for most of them, to BestGenome as well. Initialize builds the clans and
 * their first children. Evolve then lets each clan breed, keeps the genome with the lowest fitness
 * as BestGenome, and has every pair of clans compete to earn acceptance. AllocateChildren sizes
 * each clan's next brood from that acceptance and then clears it.
 */
using System;
using System.Collections.Generic;

namespace ElmeRen.SPI.Core.ML.GA
{
    [Serializable]
    public class GenericPopulation<cT> : PopulationBase where cT : GenericClan, new()
    {
        #region Constructors
        public GenericPopulation()
        {

        }

        public GenericPopulation(int genomeLength, ComputeFitness fitnessFunction)
            : base(genomeLength, fitnessFunction)
        {

        }

        public GenericPopulation(int genomeLength, int populationSize, int clanNumber, ComputeFitness fitnessFunction)
            : base(genomeLength, populationSize, clanNumber, fitnessFunction)
        {

        }

        public GenericPopulation(int genomeLength, int populationSize, int clanNumber, float mutationRate, ComputeFitness fitnessFunction)
            : base(genomeLength, populationSize, clanNumber, mutationRate, fitnessFunction)
        {

        }
        public GenericPopulation(int genomeLength, int populationSize, int clanNumber, float mutationRate, float crossoverRate, ComputeFitness fitnessFunction)
            : base(genomeLength, populationSize, clanNumber, mutationRate, crossoverRate, fitnessFunction)
        {

        }

        public GenericPopulation(int genomeLength, int populationSize, int clanNumber, float mutationRate, float crossoverRate, float minGeneVal, float maxGeneVal, ComputeFitness fitnessFunction)
            : base(genomeLength, populationSize, clanNumber, mutationRate, crossoverRate, minGeneVal, maxGeneVal, fitnessFunction)
        {

        }
        #endregion
        /// <summary>
        /// Created lazily by the Clans getter, so the property setters can loop over clans even
        /// before Initialize has run.
        /// </summary>
        private List<cT> _clans;
        public override float Maximum
        {
            get { return base.Maximum; }
            set
            {
                base.Maximum = value;
                foreach (cT clan in Clans)
                {
                    clan.Maximum = value;
                }
                if (BestGenome != null) BestGenome.Maximum = value;
            }
        }
        public override float Minimum
        {
            get { return base.Minimum; }
            set
            {
                base.Minimum = value;
                foreach (cT clan in Clans)
                {
                    clan.Minimum = value;
                }
                if (BestGenome != null) BestGenome.Minimum = value;
            }
        }
        public override float MutationRate
        {
            get { return base.MutationRate; }
            set
            {
                base.MutationRate = value;
                foreach (cT clan in Clans)
                {
                    clan.MutationRate = value;
                }
                if (BestGenome != null) BestGenome.MutationRate = value;
            }
        }
        public override float CrossoverRate
        {
            get { return base.CrossoverRate; }
            set
            {
                base.CrossoverRate = value;
                foreach (cT clan in Clans)
                {
                    clan.CrossoverRate = value;
                }
            }
        }
        public List<cT> Clans
        {
            get
            {
                // The getter never returns null. Assigning null to Clans just means an empty list
                // is created on the next read.
                if (_clans == null) _clans = new List<cT>();
                return _clans;
            }
            set { _clans = value; }
        }
        public override ComputeFitness FitnessFunction
        {
            get { return base.FitnessFunction; }
            set
            {
                base.FitnessFunction = value;
                foreach (cT clan in Clans)
                {
                    clan.FitnessFunction = value;
                }
                if (BestGenome != null) BestGenome.FitnessFunction = value;
            }
        }
        public override int GenomeLength
        {
            get { return base.GenomeLength; }
            set
            {
                base.GenomeLength = value;
                foreach (cT clan in Clans)
                {
                    clan.GenomeLength = value;
                }
            }
        }

        public override void Initialize()
        {
            // Any existing clans are thrown away. Each new clan gets its settings copied before
            // its parent genome is built from the same values.
            Clans = new List<cT>(ClanNumber);
            for (int i = 0; i < ClanNumber; i++)
            {
                cT clan = new cT();
                clan.MutationRate = MutationRate;
                clan.CrossoverRate = CrossoverRate;
                clan.FitnessFunction = FitnessFunction;
                clan.GenomeLength = GenomeLength;
                clan.Minimum = Minimum;
                clan.Maximum = Maximum;
                clan.Parent = new Genome(FitnessFunction, MutationRate, GenomeLength,true, Minimum, Maximum);
                Clans.Add(clan);
            }
            // The first generation is split evenly across clans, with fromParent set to false.
            DistributeChildren(false);

        }

        public override void Evolve()
        {
            // Each clan breeds towards the best genome found so far; in the first generation a
            // clan is guided by its own parent.
            foreach (cT clan in Clans)
            {
                // A clan is guided by its own parent only while no best genome exists yet.
                Genome parent = clan.Evolve(BestGenome ?? clan.Parent);
                // Lower fitness counts as better. A strictly lower value is required, so on a tie
                // the genome found earlier stays best.
                if (BestGenome == null || parent.Fitness < BestGenome.Fitness)
                    BestGenome = parent;
            }
            // Every clan competes with the others: its parent gains acceptance for each of their
            // children it beats.
            foreach (cT clan in Clans)
                foreach (cT opponent in Clans)
                    if ((object)opponent != (object)clan)
                        clan.CompeteClan(opponent, BestGenome);
        }

        public override void AllocateChildren()
        {
            // The children of the next generation are shared out in proportion to the clans'
            // acceptance, or evenly while no clan has any. The last clan takes the remainder.
            int total = 0, given = 0;
            foreach (cT clan in Clans) total += clan.Acceptance;
            // A total of zero means no clan won any competition, so the brood is split evenly and
            // drawn from each clan's parent.
            if (total == 0)
            {
                DistributeChildren(true);
                return;
            }
            for (int i = 0; i < Clans.Count; i++)
            {
                // Shares are truncated by integer division, and the last clan absorbs what is left
                // over. For example, with PopulationSize 100 and acceptances 1, 2 and 3, the total
                // is 6 and the clans get 16, 33 and 100 - 49 = 51 children.
                int size = (i + 1 < Clans.Count) ? PopulationSize * Clans[i].Acceptance / total : PopulationSize - given;
                Clans[i].CreateChildren(size, true);
                // Acceptance is cleared so the next Evolve counts wins from zero.
                Clans[i].Acceptance = 0;
                given += size;
            }
        }
        private void DistributeChildren(bool fromParent)
        {
            // ClanNumber must be above zero, otherwise the division throws, and Clans must hold at
            // least ClanNumber entries. For example, PopulationSize 10 with 3 clans gives 3, 3 and
            // 3 + 1 = 4 children.
            int remainder = PopulationSize % ClanNumber;
            int size = PopulationSize / ClanNumber;
            for (int i = 0; i < ClanNumber; i++)
            {
                if (i + 1 < ClanNumber)
                {
                    cT clan = Clans[i];
                    clan.CreateChildren(size, fromParent);
                }
                else
                {
                    cT clan = Clans[i];
                    clan.CreateChildren(size + remainder, fromParent);
                }
            }
        }
    }
}
