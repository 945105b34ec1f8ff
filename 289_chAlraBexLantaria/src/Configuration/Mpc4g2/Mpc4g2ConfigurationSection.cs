/*
 * Abstract base for the test and setpoint sections that sit under an Mpc4g2 processing block. Its
 * name comes from the node type, and its description is always empty; both setters discard the
 * value. The processing block is read from the node's stored values, and the input channel is
 * reached through that block. Subclasses supply their static data entities and can use the
 * dictionary helper to collect entities by Id without duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Base class for test and setpoint configuration
	/// </summary>
	public abstract class Mpc4g2ConfigurationSection : ConfigurationNode, IMpc4g2ConfigurationSection, ICustomFullDisplayRangeDataEntityOwner, IDataEntityOwner, IInputChannelOwner, IMpc4g2DataEntityOwner
	{
		/// <summary>
		/// Declares no persisted properties of its own and chains to the ConfigurationNode
		/// definition, so only the inherited node data is saved.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2ConfigurationSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2ConfigurationSection>(EmbeddedStrings.GetString(53312), Array.Empty<ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2ConfigurationSection>>(), ConfigurationNode.PersistanceDefinition, null);

		/// <summary>
		/// Gets a collection of all static entities.
		/// </summary>
		public abstract IEnumerable<IMpc4g2StaticDataEntity> Mpc4g2StaticDataEntities { get; }

		public override string Name
		{
			get
			{
				return NodeType.Name;
			}
			// The assignment is ignored, so the name always follows NodeType.Name and cannot be
			// renamed.
			set
			{
			}
		}

		/// <summary>
		/// Null when no processing block is set, thanks to the null-conditional access.
		/// </summary>
		public ch.AlraBex.Lantaria.Common.Configuration.InputChannels.IInputChannel InputChannel => this.ProcessingBlock?.InputChannel;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string Description
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}
		/// <summary>
		/// Explicit interface member that hands IDataEntityOwner callers the same block as the
		/// typed public property below.
		/// </summary>
		[DependsOnProperty("Parent")]
		ProcessingBlock IDataEntityOwner.ProcessingBlock
		{
			get
			{
				return this.ProcessingBlock;
			}
		}

		/// <summary>
		/// Gets the processing block owner as an Mpc4g2 processing block
		/// </summary>
		[DependsOnProperty("Parent")]
		public Mpc4g2ProcessingBlock ProcessingBlock
		{
			get
			{
				return GetValue<Mpc4g2ProcessingBlock>(EmbeddedStrings.GetString(53339));
			}
		}

		public ObservableCollectionsAggregation<IDataEntity> DataEntities { get; } = new ObservableCollectionsAggregation<IDataEntity>();


		/// <summary>
		/// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2ConfigurationSection" /> class.
		/// </summary>
		protected Mpc4g2ConfigurationSection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2ConfigurationSection" /> class.
		/// </summary>
		/// <param name="id">The unique identity of the element.</param>
		protected Mpc4g2ConfigurationSection(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// True when any requested device type is also in the Mpc4g2 device set; calling it with no
		/// arguments yields false.
		/// </summary>
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return devices.Intersect(GlobalProvider.Mpc4G2DeviceTypes).Any();
		}

		/// <summary>
		/// Skips entities that are not TEntity and any Id already present, so the first entity seen
		/// for an Id wins; for example, adding A then B with the same Id keeps A.
		/// </summary>
		protected static void AddEntityToDictionary<TEntity>(Dictionary<Guid, TEntity> entities, IDataEntity dataEntity) where TEntity : class, IDataEntity
		{
			TEntity entity = dataEntity as TEntity;
			if (entity != null && !entities.ContainsKey(entity.Id))
			{
				entities.Add(entity.Id, entity);
			}
		}
	}
}
