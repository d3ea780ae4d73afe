/*
 * Picks features by scoring each term of each category with a chi-square statistic. The statistic
 * is built from term counts: this term against other terms, in this category against the other
 * categories. Counts come from each category's TermFrequency and TermList, so the categories must
 * be initialized first. Each category keeps its best-scoring terms, up to _featureCount of them,
 * or every one when it is -1. These are merged into one list with no duplicates, in first-seen
 * order.
 */
using System;
using System.Collections.Generic;
namespace ElmeRen.SPI.Core.ML.NLP.FeatureSelection {
    [Serializable]
    public class ChiSquare : IFeatureSelection {
        int _featureCount = -1;
        bool _useDistributionThreshold = true;

        public ChiSquare(int featureCount, bool useDistributionThreshold) {
            _featureCount = featureCount;
            _useDistributionThreshold = useDistributionThreshold;
        }

        static double Test(int A, int B, int C, int D) {
            // Computes N(AD−BC)² / ((A+C)(A+B)(B+D)(C+D)), with double casts to keep the products
            // out of int range. For example, A=10, B=90, C=5, D=895 gives 7.225e10 / 1.32975e9 ≈
            // 54.3. With a single category, C and D are 0, the result is 0/0 = NaN, and the term
            // is never selected.
            return ((A + B + C + D) * Math.Pow(((double)A * D - (double)B * C), 2)) / ((double)(A + C) * (A + B) * (B + D) * (C + D));
        }

        #region IFeatureSelection Members

        public List<string> SelectFeatures(DocumentCategoryCollection documentCategories) {
            List<string> result = new List<string>();
            foreach (DocumentCategory cat in documentCategories) {
                List<string> categoryResults = new List<string>();
                Dictionary<string, double> testValues = new Dictionary<string, double>();

                // perform chisquared on the category for each term in the category
                foreach(int pos in cat.TermFrequency.Keys) {
                    string key = cat.TermList[pos];
                    int A = 0;
                    int B = 0;
                    int C = 0;
                    int D = 0;
                    
                    // A.) Sum the number of times term t appears in category c
                    A = cat.TermFrequency[pos];
                    
                    // B.) Sum the number of times terms other than t appear in category c
                    foreach(int tpos in cat.TermFrequency.Keys) {
                        if(tpos != pos) {
                            B += cat.TermFrequency[tpos];
                        }
                    }

                    // C.) Sum the number of times term t appears in categories other than c
                    foreach (DocumentCategory d in documentCategories) {
                        // Each category numbers its own terms, so the term is looked up by text.
                        int dpos = d.TermList.IndexOf(key);
                        // When another category lacks the term, dpos is −1, which matches no key,
                        // so nothing is added to C.
                        if ((object)d != (object)cat && d.TermFrequency.ContainsKey(dpos)) {
                            C += d.TermFrequency[dpos];
                        }
                    }

                    // D.) Sum the number of terms not t in not c
                    foreach (DocumentCategory d in documentCategories) {
                        if ((object)d != (object) cat) {
                            // When the term is missing here, dpos is −1 and every term count of
                            // this category goes into D.
                            int dpos = d.TermList.IndexOf(key);
                            foreach (int tpos in d.TermFrequency.Keys) {
                                if (tpos != dpos) {
                                    D += d.TermFrequency[tpos];
                                }
                            }
                        }
                    }
                    testValues.Add(key, ChiSquare.Test(A, B, C, D));

                }
                int count = 0;
                // Each pass picks the highest unchosen positive score; ties go to the first key
                // enumerated. Count records passes that add nothing. A best score that fails the
                // threshold is not marked, so later passes pick it again until count reaches the
                // number of terms and the loop ends.
                while((categoryResults.Count < _featureCount || _featureCount == -1)&& (count != testValues.Count)) {
                    double current = 0;
                    string selected = string.Empty;
                    foreach(string key in testValues.Keys) {
                        if(!categoryResults.Contains(key) && testValues[key] > current) {
                            current = testValues[key];
                            selected = key;
                        }
                    }
                    // Current stays 0 when every remaining score is 0 or NaN, and then the pass
                    // adds nothing.
                    if(selected != string.Empty && current != 0) {
                        if(_useDistributionThreshold) {
                            if(current > 6.63f) {
                                categoryResults.Add(selected);
                            } else {
                                count++;
                            }
                        } else {
                            categoryResults.Add(selected);
                        }
                    } else {
                        count++;
                    }
                }

                foreach(string r in categoryResults) {
                    if(!result.Contains(r)) {
                        result.Add(r);
                    }
                }
            }
            
            return result;
        }
        #endregion
    }
}
