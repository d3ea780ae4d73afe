namespace MiraTro.QuickScan
{
	/// <summary>
	/// One entry of the processing queue: the serialized item's file with its queue thumbnail.
	/// </summary>
	class QuickScanQueueItem
	{
		public QuickScanQueueItem( string fileName, byte[] thumbnail, bool highPriority )
		{
			FileName = fileName;
			ThumbNail = thumbnail;
			HighPriority = highPriority;
		}

		public string FileName { get; private set; }
		public byte[] ThumbNail { get; private set; }
		public bool HighPriority { get; private set; }
	}
}
