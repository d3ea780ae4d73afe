namespace com.elmeren.utilities
{
    /// <summary>
    /// used to keep track from where an event originated
    /// </summary>
    public enum GridSelectionSource
    {
	    ContainerGrid,
	    DocumentGrid,
	    /// <summary>
	    /// Used only to initialise the DataFocused event before a real source is known.
	    /// </summary>
	    Undefined //This is only used as an initialization value for the DataFocused Event
    }
}
