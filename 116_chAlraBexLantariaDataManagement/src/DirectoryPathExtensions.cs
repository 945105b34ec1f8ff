using System.IO;

namespace ch.AlraBex.Lantaria.DataManagement
{
	internal static class DirectoryPathExtensions
	{
		public static string TryCreateAndIncrement(this string path)
		{
			for (int i = 0; i < 1000; i++)
			{
				string candidate = i == 0 ? path : path + "_" + i;
				if (Directory.Exists(candidate) || File.Exists(candidate))
				{
					continue;
				}
				try
				{
					Directory.CreateDirectory(candidate);
					return candidate;
				}
				catch (IOException)
				{
				}
				catch (System.UnauthorizedAccessException)
				{
					return null;
				}
			}
			return null;
		}

		public static void DeleteIfEmpty(this string path)
		{
			if (!string.IsNullOrEmpty(path) && Directory.Exists(path) && !Directory.EnumerateFileSystemEntries(path).Any())
			{
				Directory.Delete(path);
			}
		}
	}
}
