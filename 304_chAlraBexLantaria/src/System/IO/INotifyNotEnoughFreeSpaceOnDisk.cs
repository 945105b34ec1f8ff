/*
 * Raises an event when free disk space runs short.
 */
namespace System.IO
{
    public interface INotifyNotEnoughFreeSpaceOnDisk
    {
        event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;
    }
}
