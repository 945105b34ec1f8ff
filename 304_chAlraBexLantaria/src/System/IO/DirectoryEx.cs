using ch.AlraBex.Lantaria;

namespace System.IO
{
	public static class DirectoryEx
	{
		private const int DEFAULT_RETRY_DELAY_MS = 10000;

		private static readonly Logger _logger = LoggerProvider.GetLogger("DirectoryEx");

		public static bool TryGetFreeSpace(string path, out long freeSpaceInBytes, out long totalSpaceInBytes)
		{
			freeSpaceInBytes = 0L;
			totalSpaceInBytes = 0L;
			try
			{
				string fullPath = PathEx.EnsureFinalDirectorySeparatorChar(Path.GetFullPath(path));
				StringComparison comparison = (Path.DirectorySeparatorChar == '\\') ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
				DriveInfo drive = null;
				foreach (DriveInfo candidate in DriveInfo.GetDrives())
				{
					string root = PathEx.EnsureFinalDirectorySeparatorChar(candidate.RootDirectory.FullName);
					if (fullPath.StartsWith(root, comparison) && (drive == null || root.Length > drive.RootDirectory.FullName.Length) && candidate.IsReady)
					{
						drive = candidate;
					}
				}
				if (drive == null)
				{
					return false;
				}
				freeSpaceInBytes = drive.AvailableFreeSpace;
				totalSpaceInBytes = drive.TotalSize;
				return true;
			}
			catch (Exception exception)
			{
				_logger.Warning(exception, "Cannot get free space of {0}", path);
				return false;
			}
		}

		public static bool CreateIfNotExists(string path, Action<string, long> notEnoughSpaceOnDiskCallback = null, int retryDelayMs = DEFAULT_RETRY_DELAY_MS)
		{
			if (Directory.Exists(path))
			{
				return true;
			}
			if (!FileSystemCommonOperations.RetryDuringDelay(delegate
			{
				Directory.CreateDirectory(path);
			}, out Exception exception, retryDelayMs, notEnoughSpaceOnDiskCallback, FileEx.GetPathRoot(path)))
			{
				_logger.Warning(exception, "Cannot create directory {0}", path);
				return false;
			}
			return true;
		}

		public static bool MoveDirectorySafely(string sourceDirectoryName, string destinationDirectoryName, int retryDelayMs = DEFAULT_RETRY_DELAY_MS)
		{
			if (!FileSystemCommonOperations.RetryDuringDelay(delegate
			{
				if (Directory.Exists(destinationDirectoryName))
				{
					Directory.Delete(destinationDirectoryName, true);
				}
				Directory.Move(sourceDirectoryName, destinationDirectoryName);
			}, out Exception exception, retryDelayMs))
			{
				_logger.Warning(exception, "Cannot move directory {0} to {1}", sourceDirectoryName, destinationDirectoryName);
				return false;
			}
			return true;
		}

		public static bool RemoveDirectorySafely(string path, bool recursive = true, int retryDelayMs = DEFAULT_RETRY_DELAY_MS)
		{
			if (!Directory.Exists(path))
			{
				return true;
			}
			if (!FileSystemCommonOperations.RetryDuringDelay(delegate
			{
				if (Directory.Exists(path))
				{
					Directory.Delete(path, recursive);
				}
			}, out Exception exception, retryDelayMs))
			{
				_logger.Warning(exception, "Cannot remove directory {0}", path);
				return false;
			}
			return true;
		}
	}
}
