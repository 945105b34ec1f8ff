/*
 * Keeps one shared, process-wide history of recently used projects and data sources, persisted to
 * a file in the user application data folder. ConfigureInstance must run first, because it sets
 * the file path and LoadData creates the in-memory HistoryContainer that every other member reads.
 * Each Touch call finds a matching entry or adds one, stamps LastUsed with the local time, and
 * rewrites the whole file. All access goes through one lock object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.Client
{
	public sealed class ClientAccessHistory
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("Client");

		private readonly object _lock = new object();

		private ClientAccessHistory()
		{
		}

		public static ClientAccessHistory Instance { get; } = new ClientAccessHistory();

		public IEnumerable<FileEntry> RecentProjects
		{
			get
			{
				lock (_lock)
				{
					return _historyContainer.FileEntries;
				}
			}
		}

		public IEnumerable<DataSourceEntry> RecentDataSources
		{
			get
			{
				lock (_lock)
				{
					return _historyContainer.DataSourceEntries;
				}
			}
		}

		private string _historyFileName;

		private HistoryContainer _historyContainer;

		private string _filePath;

		/// <summary>
		/// Until this runs, _historyContainer is null and _filePath is unset, so the properties and
		/// Touch methods cannot be used before it.
		/// </summary>
		public void ConfigureInstance(string historyFileName)
		{
			_historyFileName = historyFileName;
			_filePath = Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData), _historyFileName);

			LoadData();
		}

		public void TouchDataSourceEntry(DataSourceEntry dataSourceEntry)
		{
			lock (_lock)
			{
				// An entry with a null or empty name is ignored, and nothing is saved.
				if (!string.IsNullOrEmpty(dataSourceEntry.Name))
				{
					DataSourceEntry dataSourceHistoryEntry =
						_historyContainer.DataSourceEntries.FirstOrDefault(rs => rs.Equals(dataSourceEntry));

					// A match uses DataSourceEntry.Equals, which compares names ignoring case, so
					// "Sales" and "SALES" update the same entry.
					if (dataSourceHistoryEntry == null)
					{
						//we insert
						dataSourceHistoryEntry = dataSourceEntry.Clone();
						// A clone is stored rather than the caller's object, so the history holds
						// its own entry.
						_historyContainer.DataSourceEntries.Add(dataSourceHistoryEntry);
					}
					else
					{
						// we update
						dataSourceHistoryEntry.DataInterfaceIdentifier = dataSourceEntry.DataInterfaceIdentifier;
						dataSourceHistoryEntry.Location = dataSourceEntry.Location;
						dataSourceHistoryEntry.Type = dataSourceEntry.Type;
					}

					dataSourceHistoryEntry.LastUsed = DateTime.Now;

					SaveData();
				}
			}
		}

		public void TouchProject(FileEntry project)
		{
			lock (_lock)
			{
				// A null or empty path is ignored, and nothing is saved.
				if (!string.IsNullOrEmpty(project.FilePath))
				{
					FileEntry match =
						_historyContainer.FileEntries.FirstOrDefault(rs => rs.Equals(project));

					// FileEntry equality compares file name and directory ordinally, so a path
					// that differs only in case is added as a new entry.
					if (match == null)
					{
						//we insert
						match = new FileEntry(project.FilePath);
						_historyContainer.FileEntries.Add(match);
					}

					match.LastUsed = DateTime.Now;

					SaveData();
				}
			}
		}

		#region Private

		public void LoadData()
		{
			lock (_lock)
			{
				// A missing file yields an empty history without creating the file.
				if (!File.Exists(_filePath))
				{
					_historyContainer = new HistoryContainer();
					return;
				}

				try
				{
					using (FileStream fileStream = new(_filePath, FileMode.Open, FileAccess.Read))
					{
						_historyContainer = ClientPersistence.PersistanceManager.Load<HistoryContainer>(fileStream, out bool _, true, true);
					}

					// Remove datasource with null interface
					DataSourceEntry[] validEntries = _historyContainer.DataSourceEntries
						.Where(s => s.DataInterfaceIdentifier != null)
						.ToArray();
					// Data sources without an interface identifier are dropped from memory only;
					// the file keeps them until the next save.
					_historyContainer.DataSourceEntries.Clear();
					_historyContainer.DataSourceEntries.AddRange(validEntries);
				}
				catch (Exception e)
				{
					// Any load failure resets the history to empty and overwrites the unreadable
					// file with it.
					_logger.Warning(e, "Failed to load ClientAccessHistory.", Array.Empty<object>());
					_historyContainer = new HistoryContainer();
					SaveData();
				}
			}
		}

		private void SaveData()
		{
			// C# locks are reentrant, so calling this from inside a Touch method's lock does not
			// deadlock.
			lock (_lock)
			{
				try
				{
					// FileMode.Create truncates an existing file, and a failed write is only
					// logged, never thrown.
					using (FileStream fileStream = new(_filePath, FileMode.Create))
					{
						ClientPersistence.PersistanceManager.Save(fileStream, _historyContainer, false, null, null);
					}
				}
				catch (Exception e)
				{
					_logger.Warning(e, "Failed to save ClientAccessHistory.", Array.Empty<object>());
				}
			}
		}

		#endregion
	}
}
