using System;

namespace com.elmeren.utilities
{
    /// <summary>
    /// The version the program shows the user (splash screen, about box), set on the program's
    /// assembly; without it the version installed in the registry is shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class DisplayVersionAttribute : Attribute
    {
        private readonly string _version;

        public DisplayVersionAttribute(string version)
        {
            _version = version;
        }

        public string Version
        {
            get { return _version; }
        }
    }
}
