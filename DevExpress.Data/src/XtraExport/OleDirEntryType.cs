namespace DevExpress.XtraExport
{
	public enum OleDirEntryType
	{
		Invalid,   // when our dir entry is not used
		Storage,   // can have children, but not data
		Stream,    // can have data, but not children
		LockBytes, // an OLE thing we'll never use
		Property,  // ditto
		Root
	}
}
