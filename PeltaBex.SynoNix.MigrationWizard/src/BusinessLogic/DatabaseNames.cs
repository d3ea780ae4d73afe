/*
 * Holds the fixed list of accepted database names and checks a caller's name against it,
 * case-insensitively, returning the lower-cased form or throwing.
 */
using System;

namespace PeltaBex.SynoNix.MigrationWizard.BusinessLogic
{
    public class DatabaseNames
    {
        public static string[] DbNames = new string[]
        {
            SynoNix,
            "imagedb1",
            "imagedb2",
            "imagedb3",
            "imagedb4",
            "imagedb5",
            "imagedb6",
            "imagedb7",
            "imagedb8",
            "imagedb9",
            "imagedb10"
        };

        /// <summary>
        /// Lower-cases the input and compares it with each entry in turn, so entries must be lower
        /// case to match. For example, "ImageDB3" returns "imagedb3", and an unlisted name throws.
        /// A null name fails on ToLower.
        /// </summary>
        public static String ValidateDatabaseName(String databaseName)
        {
            foreach (var dbName in DbNames)
            {
                if (databaseName.ToLower().Equals(dbName))
                    return databaseName.ToLower();
            }
            throw new Exception("Invalid Database Name " + databaseName);
        }

        public static String SynoNix
        {
            get { return "neatworks"; }
        }
    }
}
