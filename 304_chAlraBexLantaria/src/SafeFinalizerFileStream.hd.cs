using System;
using System.IO;

namespace ch.AlraBex.Lantaria
{
	public partial class SafeFinalizerFileStream : INotifyNotEnoughFreeSpaceOnDisk
	{
		private const int ERROR_HANDLE_DISK_FULL = unchecked((int)0x80070027);

		private const int ERROR_DISK_FULL = unchecked((int)0x80070070);

		public event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

		public override void Write(byte[] array, int offset, int count)
		{
			try
			{
				base.Write(array, offset, count);
			}
			catch (IOException ex) when (ex.HResult == ERROR_DISK_FULL || ex.HResult == ERROR_HANDLE_DISK_FULL)
			{
				NotEnoughFreeSpaceOnDisk?.Invoke(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(Path.GetPathRoot(Path.GetFullPath(Name)), count));
				throw;
			}
		}

		public override void WriteByte(byte value)
		{
			try
			{
				base.WriteByte(value);
			}
			catch (IOException ex) when (ex.HResult == ERROR_DISK_FULL || ex.HResult == ERROR_HANDLE_DISK_FULL)
			{
				NotEnoughFreeSpaceOnDisk?.Invoke(this, new NotifyNotEnoughFreeSpaceOnDiskArgs(Path.GetPathRoot(Path.GetFullPath(Name)), 1L));
				throw;
			}
		}
	}
}
