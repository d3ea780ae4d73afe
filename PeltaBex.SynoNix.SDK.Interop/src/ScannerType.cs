namespace PeltaBex.SynoNix.SDK.Interop
{
	/// <summary>
	/// Scanner type
	/// </summary>
    public enum ScannerType
    {
		/// <summary>
		/// None; used for error checking
		/// </summary>
        None,
		/// <summary>
		/// Nscan25Neatconnect;  NeatMobile Silver is a Nscan 25
		/// </summary>
        NeatMobileSilver,
		/// <summary>
		/// Any 2008 scanner (since required drivers are not compatable with NeatMobile Silver) 
		/// </summary>
        NeatMobile2008,
		/// <summary>
		/// Scanner types after a 2008 scanner; drivers need to be used with unique settings to clean and calibrate these scanners.  The NeatWorks scanner library will detect and set these settings automatically.
		/// </summary>
        NeatMobile,
		/// <summary>
		/// TWAIN-compliant scanners that follow the 2008 model.  The drivers are notices for commands none supported by the device and/or are not recognized as ADFs and will allow UI display.
		/// </summary>
        NeatAdf2008,
		/// <summary>
		/// TWAIN-compliant scanners and will automatically UIEnabled as false if scanner is set for ADF.
		/// </summary>
        NeatAdf,

		/// <summary>
		/// The same scanners under the names the components and the calibration use.
		/// </summary>
        NEAT_M12 = NeatMobileSilver,
        NEAT_MOBILE_2008 = NeatMobile2008,
        NEAT_MOBILE_2010 = NeatMobile,
        NEAT_ADF2 = NeatAdf2008,
        NEAT_ADF = NeatAdf,
        M12E_3 = NeatMobileSilver,
        M25 = NeatMobile2008,
        mDS22 = NeatMobile,
        mDS22B = NeatMobile,
        mDS22S = NeatMobile,
        MiraTroM12 = NeatMobileSilver,
        MiraTroFoxlink = NeatMobile,
        NeatSmartGeneral = NeatMobile2008,
        MiraTroPro600 = NeatAdf,
        NeatDeskPro600Foxlink = NeatAdf2008,
    }
}
