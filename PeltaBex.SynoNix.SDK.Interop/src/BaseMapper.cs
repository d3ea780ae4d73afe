using System;

namespace PeltaBex.SynoNix.SDK.Interop
{
    /// <summary>
    /// Base class for mapping SOAP result DTOs to Dotnet
    /// Resut wrapper classes
    /// </summary>
    [CLSCompliant(false)]
    public abstract class BaseMapper
    {
        /// <summary>
        /// Constructor is protected so only derived mappers can be created.
        /// </summary>
        protected BaseMapper()
        {
            
        }
    }
}
