/*
 * Log selections, each labelled for display through a DescriptionAttribute.
 */
using System.ComponentModel;


namespace SupportCenter.Logs
{
    public enum LogType
    {
        [Description("Error Log")]
        Error,
        [Description("Install Log")]
        Install,
        [Description("All Logs")]
        All
    }
}
