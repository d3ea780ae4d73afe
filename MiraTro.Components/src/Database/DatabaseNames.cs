/*
 * Lists the valid database names, the main "neatworks" plus imagedb1 to imagedb10, and checks a
 * name against that list without regard to case.
 */
using System;

namespace MiraTro.Components.Database
{
    public class DatabaseNames
    {
        public static string[] DbNames =
            new[]
            {
                "neatworks",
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
        /// Returns the lowercase form of a matching name, so "ImageDB3" gives "imagedb3"; any other
        /// name throws, and a null name throws at ToLower.
        /// </summary>
        public static string ValidateDatabaseName(string databaseName)
        {
            foreach (var dbName in DbNames)
            {
                if (databaseName.ToLower().Equals(dbName))
                {
                    return databaseName.ToLower();
                }
            }
            throw new Exception("Invalid Database Name " + databaseName);
        }


        public static string NeatWorks
        {
            get { return "neatworks"; }
        }
    }
}
