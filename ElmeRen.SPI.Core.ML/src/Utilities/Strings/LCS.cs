using System.Collections.Generic;

namespace ElmeRen.SPI.Core.ML.Utilities.Strings
{
    /// <summary>
    /// Longest common subsequence of two strings, with the table needed to list its alignments.
    /// </summary>
    public static class LCS
    {
        public enum lcs_direction
        {
            None,
            Up,
            Left,
            UpLeft
        }

        /// <summary>
        /// Fills the direction table b and the length table c, both (x.Length + 1) by
        /// (y.Length + 1), and returns the length of the longest common subsequence.
        /// </summary>
        public static int compute_lcs(string x, string y, out lcs_direction[][] b, out int[][] c)
        {
            int m = x.Length + 1;
            int n = y.Length + 1;
            b = new lcs_direction[m][];
            c = new int[m][];
            for (int i = 0; i < m; i++)
            {
                b[i] = new lcs_direction[n];
                c[i] = new int[n];
            }

            for (int i = 1; i < m; i++)
            {
                for (int j = 1; j < n; j++)
                {
                    if (x[i - 1] == y[j - 1])
                    {
                        c[i][j] = c[i - 1][j - 1] + 1;
                        b[i][j] = lcs_direction.UpLeft;
                    }
                    else if (c[i - 1][j] >= c[i][j - 1])
                    {
                        c[i][j] = c[i - 1][j];
                        b[i][j] = lcs_direction.Up;
                    }
                    else
                    {
                        c[i][j] = c[i][j - 1];
                        b[i][j] = lcs_direction.Left;
                    }
                }
            }
            return c[m - 1][n - 1];
        }

        /// <summary>
        /// Lists the alignments of lcs_length matched pairs found from (start_i, start_j) on.
        /// Each alignment is a vector over y where a matched position holds its running LCS count
        /// and every other position 0.
        /// </summary>
        public static void parse_lcs_matrix(lcs_direction[][] b, int[][] c, int start_i, int start_j, int m, int n,
            int lcs_length, ref Stack<KeyValuePair<int, int>> stack, ref List<int[]> vectorList)
        {
            for (int i = start_i; i <= m; i++)
            {
                for (int j = start_j; j <= n; j++)
                {
                    if (b[i][j] != lcs_direction.UpLeft)
                    {
                        continue;
                    }

                    stack.Push(new KeyValuePair<int, int>(i, j));
                    if (lcs_length == 1)
                    {
                        int[] vector = new int[n];
                        foreach (KeyValuePair<int, int> pair in stack)
                        {
                            vector[pair.Value - 1] = c[pair.Key][pair.Value];
                        }
                        vectorList.Add(vector);
                    }
                    else
                    {
                        parse_lcs_matrix(b, c, i + 1, j + 1, m, n, lcs_length - 1, ref stack, ref vectorList);
                    }
                    stack.Pop();
                }
            }
        }
    }
}
