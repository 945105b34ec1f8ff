/*
 * Holds the recent file entries and data source entries as two lists and describes how they are
 * persisted. When data is loaded, items are appended through the add delegates.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client
{
	[Serializable]
	public class HistoryContainer : IDefinedObject
	{
		/// <summary>
		/// The add and remove delegates act on the lists the constructor creates, so those lists
		/// must already exist before loading.
		/// </summary>
		public static readonly PersistedElementDefinition<HistoryContainer> PersistanceDefinition = new(
			"history_container", new IPropertyDefinition<HistoryContainer>[]
			{
				new CollectionDefinition<HistoryContainer, FileEntry>(
					"file_entries",
					n => n.FileEntries,
					(n, v) => n.FileEntries.Add(v),
					(n, v) => n.FileEntries.Remove(v)),
				new CollectionDefinition<HistoryContainer, DataSourceEntry>(
					"data_source_entries",
					n => n.DataSourceEntries,
					(n, v) => n.DataSourceEntries.Add(v),
					(n, v) => n.DataSourceEntries.Remove(v))
			},
			() => new HistoryContainer());

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		public List<FileEntry> FileEntries { get; private set; }

		public List<DataSourceEntry> DataSourceEntries { get; private set; }

		/// <summary>
		/// Both lists start empty and non-null, so a new container is a valid empty history.
		/// </summary>
		public HistoryContainer()
		{
			FileEntries = new List<FileEntry>();
			DataSourceEntries = new List<DataSourceEntry>();
		}
	}
}
