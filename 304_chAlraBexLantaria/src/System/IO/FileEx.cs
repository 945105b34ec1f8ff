using ch.AlraBex.Lantaria;

namespace System.IO
{
	public static class FileEx
	{
		public const string RepositoryFileStateFlagging = "_Flagged";

		private const int DEFAULT_RETRY_DELAY_MS = 10000;

		private static readonly Logger _logger = LoggerProvider.GetLogger("FileEx");

		public static string AddFileNameSuffix(string filePath, string suffix)
		{
			string directoryName = Path.GetDirectoryName(filePath) ?? string.Empty;
			return Path.Combine(directoryName, Path.GetFileNameWithoutExtension(filePath) + suffix + Path.GetExtension(filePath));
		}

		public static bool SafeDelete(this string fileName, int retryDelayMs = DEFAULT_RETRY_DELAY_MS)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return true;
			}
			if (!FileSystemCommonOperations.RetryDuringDelay(delegate
			{
				if (File.Exists(fileName))
				{
					File.Delete(fileName);
				}
			}, out Exception exception, retryDelayMs))
			{
				_logger.Warning(exception, "Cannot delete file {0}", fileName);
				return false;
			}
			return true;
		}

		public static bool SafeMove(string sourceFileName, string destinationFileName, Action<string, long> notEnoughSpaceOnDiskCallback, int retryDelayMs = DEFAULT_RETRY_DELAY_MS)
		{
			long requiredSize = new FileInfo(sourceFileName).Length;
			if (!FileSystemCommonOperations.RetryDuringDelay(delegate
			{
				if (File.Exists(destinationFileName))
				{
					File.Delete(destinationFileName);
				}
				File.Move(sourceFileName, destinationFileName);
			}, out Exception exception, retryDelayMs, notEnoughSpaceOnDiskCallback, GetPathRoot(destinationFileName), requiredSize))
			{
				_logger.Warning(exception, "Cannot move file {0} to {1}", sourceFileName, destinationFileName);
				return false;
			}
			return true;
		}

		public static bool SafeCopy(string sourceFileName, string destinationFileName, Action<string, long> notEnoughSpaceOnDiskCallback, int retryDelayMs = DEFAULT_RETRY_DELAY_MS)
		{
			long requiredSize = new FileInfo(sourceFileName).Length;
			if (!FileSystemCommonOperations.RetryDuringDelay(delegate
			{
				File.Copy(sourceFileName, destinationFileName, true);
			}, out Exception exception, retryDelayMs, notEnoughSpaceOnDiskCallback, GetPathRoot(destinationFileName), requiredSize))
			{
				_logger.Warning(exception, "Cannot copy file {0} to {1}", sourceFileName, destinationFileName);
				return false;
			}
			return true;
		}

		public static bool IsLocked(string fileName, bool writeAccess)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return false;
			}
			return !CheckAccessRights(fileName, writeAccess ? FileAccess.ReadWrite : FileAccess.Read, FileShare.None);
		}

		public static bool IsFileEmpty(string fileName)
		{
			return new FileInfo(fileName).Length == 0;
		}

		public static bool CheckAccessRights(string fileName, FileAccess requiredFileAccess, FileShare requiredFileShare)
		{
			try
			{
				using (new FileStream(fileName, FileMode.Open, requiredFileAccess, requiredFileShare))
				{
					return true;
				}
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		internal static string GetPathRoot(string path)
		{
			return Path.GetPathRoot(Path.GetFullPath(path));
		}
	}
}
