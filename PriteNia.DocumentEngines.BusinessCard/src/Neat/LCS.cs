using System.Collections.Generic;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    /// <summary>
    /// Longest common subsequence of two strings with its direction table, used to list every
    /// alignment.
    /// </summary>
    internal static class LCS
    {
        public enum lcs_direction
        {
            None,
            none = None,
            Up,
            Left,
            UpLeft,
        };

        /// <summary>
        /// Returns the LCS length; b holds back-pointers and c holds prefix lengths, both sized
        /// (x.Length+1) by (y.Length+1).
        /// </summary>
        public static int compute_lcs(string x, string y,
               out lcs_direction[][] b, out int[][] c)
        {
            // pad both sequences with a leading null character
            x = '\0' + x;
            y = '\0' + y;
            int m = x.Length;
            int n = y.Length;
            b = new lcs_direction[m][];
            c = new int[m][];
            for (int j = 0; j < m; j++)
            {
                b[j] = new lcs_direction[n];
                c[j] = new int[n];
            }
            // After padding neither length can be zero, so this return is never taken.
            if ((x.Length == 0) || (y.Length == 0))
                return 0;

            for (int i = 1; i < m; i++)
            {
                for (int j = 1; j < n; j++)
                {
                    if (x[i] == y[j])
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


        // note, this is not guaranteed to produce optimal results in all cases.
        // it goes one character at a time and assumes that a match at index 5 is the same as a match at index 10. In long strings
        // this isn't always typical.
        //      0 = Text1
        //      1 =  ext1value
        //      1 =    xt2  value
        // but...
        //      1 = Text1 ext1value
        //      1 =     xt2   value
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="start_i"></param>
        /// <param name="start_j"></param>
        /// <param name="m"></param>
        /// <param name="n"></param>
        /// <param name="lcs_length"></param>
        /// <param name="stack"></param>
        /// <param name="vectorList"></param>
        public static void parse_lcs_matrix(lcs_direction[][] b, int[][] c,
              int start_i, int start_j, int m, int n, int lcs_length,
              ref Stack<KeyValuePair<int, int>> stack,
              ref List<int[]> vectorList)
        {
            // Every UpLeft cell at or after (start_i, start_j) is tried, and each choice recurses
            // from the next diagonal cell.
            for (int i = start_i; i <= m; i++)
            {
                for (int j = start_j; j <= n; j++)
                {
                    if (b[i][j] == lcs_direction.UpLeft)
                    {
                        stack.Push(new KeyValuePair<int, int>(i, j));
                        // Once the last matched pair is on the stack a full vector is built, so
                        // each LCS alignment is added once.
                        if (lcs_length == 1)
                        {
                            int[] perm = build_vector(stack, n, c);
                            vectorList.Add(perm);
                        }
                        else
                            parse_lcs_matrix(b, c, i + 1, j + 1, m, n,
                                      lcs_length - 1, ref stack, ref vectorList);
                        // Popping after the recursion restores the stack for the next candidate
                        // cell.
                        stack.Pop();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a vector of length n where slot j-1 holds the LCS count at each matched column of
        /// y, and zero elsewhere.
        /// </summary>
        private static int[] build_vector(Stack<KeyValuePair<int, int>> stack,
          int n, int[][] c)
        {
            int[] perm = new int[n];
            for (int i = 1; i < n; i++)
            {
                perm[i] = 0;
            }
            foreach (KeyValuePair<int, int> tuple in stack)
            {
                perm[tuple.Value - 1] = c[tuple.Key][tuple.Value];
            }
            return perm;
        }
    }
}
