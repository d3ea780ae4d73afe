/*
 * Selects terms for text categorization by scoring how much each term's weight varies across
 * categories, then keeping the highest-scoring terms that together hold more than a set share of
 * the total score. SelectFeatures builds a category-by-term matrix from the collection's TFIDF
 * values and takes per-term means over categories. It sums weighted squared deviations into one
 * energy per term and orders terms by energy. energyFunction then finds how many of the top keys
 * are needed to pass _energyThreshold. SelectFeaturesDB instead passes the threshold to a stored
 * procedure and returns the names it yields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using ElmeRen.SPI.Core.MathLib.Matrix;
using Wintellect.PowerCollections;
using System.Configuration;

namespace ElmeRen.SPI.Core.ML.NLP.FeatureSelection
{
    [Serializable]
    public class OCFS : IFeatureSelection
    {
        /// <summary>
        /// Share of total energy the kept terms must exceed; with 0.995, terms are added until more
        /// than 99.5 percent of the energy is covered.
        /// </summary>
        private double _energyThreshold = 0.995;

        public OCFS()
        {
        }

        public OCFS(double energyThreshold)
        {
            _energyThreshold = energyThreshold;
        }

        public List<string> SelectFeatures(DocumentCategoryCollection documentCategories)
        {
            // first, an M x N matrix is calculated, where M is the number of categories
            // and N is the number of terms. each term of a category is weighted by its
            // TFIDF score, divided by the number of documents in that category.
            Matrix F = new Matrix(documentCategories.Count, documentCategories.MasterTermList.Count);
            for (int i = 0; i < documentCategories.Count; i++)
            {
                DocumentCategory dc = documentCategories[i];
                int termListCount = dc.TermList.Count;
                int docCount = dc.Documents.Count;
                for (int j = 0; j < termListCount; j++)
                {
                    // Matrix columns follow MasterTermList order, so the category's own term is
                    // mapped to its master column, and that column's TFIDF entry is used.
                    int colIndex = documentCategories.MasterTermList.IndexOf(dc.TermList[j]);
                    F.SetElement(i, colIndex, (double)documentCategories.TFIDF[colIndex] / (double)docCount);
                }
            }

            // next, the mean of each term over all categories is calculated
            double[] means = new double[documentCategories.MasterTermList.Count];
            int numColumns = F.ColumnDimension;
            for (int j = 0; j < numColumns; j++)
            {
                double sum = 0.0;
                for (int k = 0; k < F.RowDimension; k++)
                {
                    sum += F.GetElement(k, j);
                }
                // Divides by every category, so categories lacking the term count as zero cells.
                means[j] = sum / documentCategories.Count;
            }

            double totalEnergy = 0.0;

            // A_j = sum( Prob(C_i)(M_ij - U_j)^2 ) for all categories i. A_j is the energy of the jth term.

            double[] energies = new double[documentCategories.MasterTermList.Count];
            for (int j = 0; j < documentCategories.MasterTermList.Count; j++)
            {
                energies[j] = 0.0;
                for (int i = 0; i < documentCategories.Count; i++)
                {
                    // Each squared deviation is weighted by the category's document count divided
                    // by the number of term columns.
                    energies[j] += ((double)(documentCategories[i].Documents.Count) / (double)F.ColumnDimension) * System.Math.Pow(F.GetElement(i, j) - means[j], 2.0);
                }
                totalEnergy += energies[j];
            }

            // sort features by ascending energies
            OrderedMultiDictionary<double, int> K = new OrderedMultiDictionary<double, int>(false);
            for (int i = 0; i < energies.Length; i++)
            {
                K.Add(energies[i], i);
            }

            double fDash = double.MaxValue;

            // Starts one past the key count so the first pass tests p equal to the key count,
            // which sums no keys and gives 0. Each pass lowers p to admit one more of the
            // highest-energy keys. Example: energies 1, 2 and 7 (total 10) with threshold 0.6 give
            // 0 at p=3 and 0.7 at p=2, so the loop stops at 2 and only the term with energy 7 is
            // kept. If total energy is 0, the ratio is NaN, the comparison fails at once, and no
            // term is kept.
            int p = K.Keys.Count + 1;

            do
            {
                p--;
                fDash = energyFunction(K, p, totalEnergy);
            } while (fDash <= _energyThreshold && p >= 0);

            List<string> selectedFeatures = new List<string>();
            int keyIndex = 0;
            foreach (double key in K.Keys)
            {
                // Keeps only keys at position p or later, the top-energy keys the loop above
                // settled on.
                if (keyIndex >= p)
                {
                    ICollection<int> termIndexes = K[key];
                    foreach (int termIndex in termIndexes)
                    {
                        string feature = documentCategories.MasterTermList[termIndex];
                        if (!selectedFeatures.Contains(feature))
                        {
                            selectedFeatures.Add(feature);
                        }
                    }
                }
                keyIndex++;
            }

            if (selectedFeatures.Count == 0 && documentCategories.Count == 1)
            {
                selectedFeatures = new List<string>();
            }

            return selectedFeatures;
        }

        /// <summary>
        /// Returns the share of totalEnergy held by keys at ascending position p or later, each key
        /// counted once for every term stored under it.
        /// </summary>
        private static double energyFunction(OrderedMultiDictionary<double, int> K, int p, double totalEnergy)
        {
            double energySum = 0.0;
            int x = -1;

            foreach (double key in K.Keys)
            {
                x++;
                // the const p defines how many keys to ignore...
                if (x >= p)
                {
                    // number of terms with the same energy value is K[key].Count
                    energySum += key * K[key].Count;
                }
            }

            return energySum / totalEnergy;
        }

        /// <summary>
        /// Reads the connection string from the SqlResearchConnection app setting and runs the
        /// pr_ocfs stored procedure with the threshold as a decimal parameter. It collects the
        /// second column of each returned row as a feature name.
        /// </summary>
        public List<string> SelectFeaturesDB()
        {
            List<string> selectedFeatures = new List<string>();
            SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["SqlResearchConnection"]);
            conn.Open();
            SqlCommand cmd = new SqlCommand("pr_ocfs", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter param = new SqlParameter("@energyThreshold", SqlDbType.Decimal);
            param.Value = _energyThreshold;
            cmd.Parameters.Add(param);
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    selectedFeatures.Add(reader.GetString(1));
                }
            }
            conn.Close();
            return selectedFeatures;
        }
    }
}
