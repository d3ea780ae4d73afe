/*
 * Reports a version string built from this assembly's own version number, trimmed of its last
 * part, through the IDatabaseVersion interface.
 */
using System.Reflection;

namespace MiraTro.Components.Database
{
    public class DatabaseVersion : IDatabaseVersion
    {
        private const string DatabaseVersionQuery =
            "SELECT DatabasePropertyValues.PropertyValue FROM DatabasePropertyValues INNER JOIN DatabaseProperty ON DatabasePropertyValues.PropertyId = DatabaseProperty.PropertyId WHERE (DatabaseProperty.PropertyName = 'Version')";

        public string Version
        {
            // Recomputed on every read; nothing is cached.
            get { return ReadVersion(); }
        }

        private static string ReadVersion()
        {
            var v = Assembly.GetExecutingAssembly().GetName().Version;
            return v.ToString().Substring(0, v.ToString().LastIndexOf("."));
        }
    }
}
