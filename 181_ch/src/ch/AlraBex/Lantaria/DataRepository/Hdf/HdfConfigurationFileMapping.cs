/*
 * Stores a snapshot of a Lantaria configuration's metadata together with the file path it is kept
 * in, and describes how to persist it. The public constructor copies the values once.
 * PersistanceDefinition lets persistence code build an empty instance through the private
 * constructor and then fill every property through setter delegates, which can reach the private
 * setters because they are declared inside the class.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	using System;
	using ch.AlraBex.Lantaria.Common.Configuration;
	using ch.AlraBex.Lantaria.DataRepository.Hd;
	using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
	using ch.AlraBex.Lantaria.Persistance.Definitions;

	public class HdfConfigurationFileMapping : IHdConfigurationFileMapping, IDefinedObject
	{
		public Guid Id { get; set; }

		public int Revision { get; private set; }

		public DateTime LastModificaton { get; private set; }

		public DateTime ActivationDate { get; private set; }

		public DateTime DeactivationDate { get; private set; }

		public ConfigurationStatus Status { get; private set; }

		public string FilePath { get; private set; }

		/// <summary>
		/// Every instance returns the same static definition.
		/// </summary>
		public IElementDefinition ElementDefinition
		{
			get
			{
				return HdfConfigurationFileMapping.PersistanceDefinition;
			}
		}

		private HdfConfigurationFileMapping()
		{
		}

		/// <summary>
		/// Only configuration is checked; a null filePath is stored as it is. Because the values
		/// are copied, later changes to the configuration are not reflected here.
		/// </summary>
		public HdfConfigurationFileMapping(LantariaConfiguration configuration, string filePath)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException(global::StringTable.Get(31237));
			}
			this.Id = configuration.Id;
			this.Revision = configuration.Revision;
			this.ActivationDate = configuration.ActivationDate;
			this.DeactivationDate = configuration.DeactivationDate;
			this.LastModificaton = configuration.LastModification;
			this.Status = configuration.Status;
			this.FilePath = filePath;
		}

		/// <summary>
		/// Lists seven properties, each with a getter used when saving and a setter used when
		/// loading; a property added to the class is persisted only once an entry for it is added
		/// here.
		/// </summary>
		public static PersistedElementDefinition<HdfConfigurationFileMapping> PersistanceDefinition = new PersistedElementDefinition<HdfConfigurationFileMapping>(global::StringTable.Get(32312), new IPropertyDefinition<HdfConfigurationFileMapping>[]
		{
			new ObjectDefinition<HdfConfigurationFileMapping, Guid>(global::StringTable.Get(29623), (HdfConfigurationFileMapping m) => m.Id, delegate(HdfConfigurationFileMapping m, Guid v)
			{
				m.Id = v;
			}, true),
			new ObjectDefinition<HdfConfigurationFileMapping, int>(global::StringTable.Get(29618), (HdfConfigurationFileMapping m) => m.Revision, delegate(HdfConfigurationFileMapping m, int v)
			{
				m.Revision = v;
			}, true),
			new ObjectDefinition<HdfConfigurationFileMapping, DateTime>(global::StringTable.Get(28343), (HdfConfigurationFileMapping m) => m.LastModificaton, delegate(HdfConfigurationFileMapping m, DateTime v)
			{
				m.LastModificaton = v;
			}, true),
			new ObjectDefinition<HdfConfigurationFileMapping, DateTime>(global::StringTable.Get(27687), (HdfConfigurationFileMapping m) => m.ActivationDate, delegate(HdfConfigurationFileMapping m, DateTime v)
			{
				m.ActivationDate = v;
			}, true),
			new ObjectDefinition<HdfConfigurationFileMapping, DateTime>(global::StringTable.Get(27702), (HdfConfigurationFileMapping m) => m.DeactivationDate, delegate(HdfConfigurationFileMapping m, DateTime v)
			{
				m.DeactivationDate = v;
			}, true),
			new ObjectDefinition<HdfConfigurationFileMapping, ConfigurationStatus>(global::StringTable.Get(27655), (HdfConfigurationFileMapping m) => m.Status, delegate(HdfConfigurationFileMapping m, ConfigurationStatus v)
			{
				m.Status = v;
			}, true),
			new ObjectDefinition<HdfConfigurationFileMapping, string>(global::StringTable.Get(27883), (HdfConfigurationFileMapping m) => m.FilePath, delegate(HdfConfigurationFileMapping m, string v)
			{
				m.FilePath = v;
			}, true)
		}, () => new HdfConfigurationFileMapping(), null, null);
	}
}
