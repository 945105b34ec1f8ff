// Stands in for Rebex ZipArchive: items, folders, saving and whole-folder transfer, handed on to System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using Rebex.IO;

namespace Rebex.IO.Compression
{
	public partial class ZipArchive
	{
		public bool IsDisposed => _archive == null;

		public void AddFile(Stream sourceStream, string archivePath, ActionOnExistingFiles actionOnExistingFiles)
		{
			if (actionOnExistingFiles == ActionOnExistingFiles.ThrowException && FileExists(archivePath))
			{
				throw new ZipException("File '" + archivePath + "' already exists in the archive.", ArchiveProblemType.ItemExists);
			}
			AddFile(sourceStream, archivePath);
		}

		public void Add(string sourcePath, string targetPath, TraversalMode traversalMode)
		{
			if (sourcePath == null)
			{
				throw new ArgumentNullException("sourcePath");
			}
			string directory = Path.GetDirectoryName(sourcePath);
			string mask = Path.GetFileName(sourcePath);
			if (string.IsNullOrEmpty(mask))
			{
				mask = "*";
			}
			if (string.IsNullOrEmpty(directory))
			{
				directory = ".";
			}
			string target = NormalizeFolder(targetPath);
			ArchiveSaveMode saveMode = SaveMode;
			SaveMode = ArchiveSaveMode.Delayed;
			try
			{
				SearchOption searchOption = traversalMode == TraversalMode.MatchFilesShallow ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories;
				foreach (string file in Directory.GetFiles(directory, mask, searchOption))
				{
					string relative = file.Substring(directory.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
					using (FileStream stream = File.OpenRead(file))
					{
						AddFile(stream, target + relative);
					}
				}
			}
			finally
			{
				SaveMode = saveMode;
			}
			SaveIfImmediate();
		}

		public void ExtractAll(string targetPath)
		{
			if (targetPath == null)
			{
				throw new ArgumentNullException("targetPath");
			}
			Directory.CreateDirectory(targetPath);
			foreach (ZipArchiveEntry entry in GetArchive().Entries.ToArray())
			{
				string destination = Path.Combine(targetPath, entry.FullName.TrimEnd('/').Replace('/', Path.DirectorySeparatorChar));
				if (entry.FullName.EndsWith("/"))
				{
					Directory.CreateDirectory(destination);
					continue;
				}
				Directory.CreateDirectory(Path.GetDirectoryName(destination));
				using (Stream entryStream = entry.Open())
				using (FileStream fileStream = new FileStream(destination, FileMode.Create, FileAccess.Write))
				{
					entryStream.CopyTo(fileStream);
				}
				File.SetLastWriteTime(destination, entry.LastWriteTime.DateTime);
			}
		}

		public ZipItem GetItem(string archivePath)
		{
			string path = NormalizePath(archivePath).TrimEnd('/');
			ZipArchiveEntry entry = GetArchive().GetEntry(path);
			if (entry != null)
			{
				return new ZipItem(this, path, entry);
			}
			if (DirectoryExists(path))
			{
				return new ZipItem(this, path, GetArchive().GetEntry(path + "/"));
			}
			return null;
		}

		public ZipItemCollection GetItems()
		{
			return new ZipItemCollection(GetAllItems());
		}

		public ZipItemCollection GetItems(string archivePath, TraversalMode traversalMode)
		{
			string path = NormalizePath(archivePath).TrimEnd('/');
			string folder = path;
			string mask = null;
			int separator = path.LastIndexOf('/');
			string lastPart = separator < 0 ? path : path.Substring(separator + 1);
			if (lastPart.IndexOfAny(new[] { '*', '?' }) >= 0)
			{
				mask = lastPart;
				folder = separator < 0 ? "" : path.Substring(0, separator);
			}
			string prefix = folder.Length == 0 ? "" : folder + "/";
			Regex maskRegex = mask == null ? null : new Regex("^" + Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
			List<ZipItem> result = new List<ZipItem>();
			foreach (ZipItem item in GetAllItems())
			{
				if (mask == null)
				{
					if (item.Path == folder || (prefix.Length == 0 || item.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) && (traversalMode != TraversalMode.MatchFilesShallow && traversalMode != TraversalMode.NonRecursive || item.Path.IndexOf('/', prefix.Length) < 0))
					{
						result.Add(item);
					}
				}
				else if ((prefix.Length == 0 || item.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) && item.Path.Length > prefix.Length)
				{
					string rest = item.Path.Substring(prefix.Length);
					bool isChild = rest.IndexOf('/') < 0;
					string firstPart = isChild ? rest : rest.Substring(0, rest.IndexOf('/'));
					if ((traversalMode == TraversalMode.MatchFilesShallow && isChild && maskRegex.IsMatch(rest)) || (traversalMode == TraversalMode.MatchFilesDeep && maskRegex.IsMatch(item.Name)) || (traversalMode == TraversalMode.Recursive && maskRegex.IsMatch(firstPart)))
					{
						result.Add(item);
					}
				}
			}
			return new ZipItemCollection(result);
		}

		public bool DirectoryExists(string archivePath)
		{
			string prefix = NormalizePath(archivePath).TrimEnd('/') + "/";
			return GetArchive().Entries.Any(e => e.FullName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
		}

		public void CreateDirectory(string archivePath)
		{
			string path = NormalizePath(archivePath).TrimEnd('/');
			if (path.Length == 0 || DirectoryExists(path))
			{
				return;
			}
			GetArchive().CreateEntry(path + "/");
			SaveIfImmediate();
		}

		public void Delete(string archivePath, TraversalMode traversalMode)
		{
			string path = NormalizePath(archivePath).TrimEnd('/');
			string prefix = path + "/";
			foreach (ZipArchiveEntry entry in GetArchive().Entries.ToArray())
			{
				if (entry.FullName == path || entry.FullName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && (traversalMode != TraversalMode.MatchFilesShallow || entry.FullName.IndexOf('/', prefix.Length) < 0))
				{
					entry.Delete();
				}
			}
			SaveIfImmediate();
		}

		public void Move(string sourcePath, string destinationPath)
		{
			string source = NormalizePath(sourcePath).TrimEnd('/');
			string destination = NormalizePath(destinationPath).TrimEnd('/');
			List<ZipArchiveEntry> entries = GetArchive().Entries.Where(e => e.FullName == source || e.FullName.StartsWith(source + "/", StringComparison.Ordinal)).ToList();
			if (entries.Count == 0)
			{
				throw new ZipException("Item '" + sourcePath + "' not found in the archive.", ArchiveProblemType.ItemNotFound);
			}
			foreach (ZipArchiveEntry entry in entries)
			{
				ZipArchiveEntry moved = GetArchive().CreateEntry(destination + entry.FullName.Substring(source.Length));
				moved.LastWriteTime = entry.LastWriteTime;
				using (Stream sourceStream = entry.Open())
				using (Stream destinationStream = moved.Open())
				{
					sourceStream.CopyTo(destinationStream);
				}
				entry.Delete();
			}
			SaveIfImmediate();
		}

		public void Save()
		{
			Save(ArchiveSaveAction.Auto);
		}

		public void Save(ArchiveSaveAction saveAction)
		{
			System.IO.Compression.ZipArchive archive = GetArchive();
			if (saveAction == ArchiveSaveAction.None || archive.Mode == ZipArchiveMode.Read)
			{
				return;
			}
			archive.Dispose();
			_stream.Flush();
			_stream.Position = 0;
			_archive = new System.IO.Compression.ZipArchive(_stream, ZipArchiveMode.Update, true);
		}

		public void Close(ArchiveSaveAction saveAction)
		{
			if (saveAction == ArchiveSaveAction.None && _archive != null)
			{
				_archive = null;
				if (_closeStream)
				{
					_stream.Dispose();
				}
				return;
			}
			Close();
		}

		internal Stream OpenEntry(string path)
		{
			ZipArchiveEntry entry = GetArchive().GetEntry(path);
			if (entry == null)
			{
				throw new ZipException("File '" + path + "' not found in the archive.", ArchiveProblemType.ItemNotFound);
			}
			return entry.Open();
		}

		private void SaveIfImmediate()
		{
			if (SaveMode == ArchiveSaveMode.Immediate)
			{
				Save();
			}
		}

		private IEnumerable<ZipItem> GetAllItems()
		{
			Dictionary<string, ZipItem> items = new Dictionary<string, ZipItem>(StringComparer.OrdinalIgnoreCase);
			foreach (ZipArchiveEntry entry in GetArchive().Entries)
			{
				string path = entry.FullName.TrimEnd('/');
				if (path.Length == 0)
				{
					continue;
				}
				items[path] = new ZipItem(this, path, entry);
				for (int i = path.LastIndexOf('/'); i > 0; i = path.LastIndexOf('/', i - 1))
				{
					string folder = path.Substring(0, i);
					if (!items.ContainsKey(folder))
					{
						items[folder] = new ZipItem(this, folder, null);
					}
				}
			}
			return items.Values.OrderBy(i => i.Path, StringComparer.Ordinal).ToList();
		}

		private static string NormalizeFolder(string archivePath)
		{
			string path = (archivePath ?? "").Replace('\\', '/').Trim('/');
			return path.Length == 0 ? "" : path + "/";
		}
	}
}
