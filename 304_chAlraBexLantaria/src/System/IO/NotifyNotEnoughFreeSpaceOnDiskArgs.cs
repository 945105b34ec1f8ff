namespace System.IO
{
	public class NotifyNotEnoughFreeSpaceOnDiskArgs : EventArgs
	{
		public string Folder { get; }

		public long RequiredSpace { get; }

		public NotifyNotEnoughFreeSpaceOnDiskArgs(string folder, long requiredSpace)
		{
			Folder = folder;
			RequiredSpace = requiredSpace;
		}
	}
}
