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
    }
}
