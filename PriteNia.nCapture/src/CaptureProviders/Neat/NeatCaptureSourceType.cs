namespace PriteNia.nCapture.CaptureProviders.Neat
{
    /// <summary>
    /// Types of possible <see cref="T:INeatCaptureSource">"/>.
    /// </summary>
    public enum NeatCaptureSourceType
    {
        /// <summary>
        /// Unknown <see cref="NeatCaptureSourceType"> A-DF or Mobile
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// NeatMobile.
        /// </summary>
        NeatMobile,

        /// <summary>
        /// Neat ADF
        /// </summary>
        NeatADF,

        /// <summary>
        /// NeatMobile 2008
        /// </summary>
        NeatMobile2008,

        /// <summary>
        /// NeatMobile Silver
        /// </summary>        
        NeatMobileSilver,

        /// <summary>
        /// Neat ADF 2008
        /// </summary>        
        NeatADF2008,

        /// <summary>
        /// NeatCard Silver
        /// </summary>        
        NeatCardSilver,

        /// <summary>
        /// NeatCard White
        /// </summary>        
        NeatCardWhite,

        /// <summary>
        /// The same models under the names the SDK interop uses.
        /// </summary>
        NeatAdf = NeatADF,
        NeatAdf2008 = NeatADF2008,
        NeatMobileCorporate = NeatMobileSilver,
        NeatMobileLegacy = NeatMobile2008,
        NeatAdfCorporate = NeatADF2008,
    }
}
