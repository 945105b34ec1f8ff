/*
 * Serves as the abstract base for sections that sit under an XMX processing block and own data
 * entities. Their name comes from the node type, and the description getter returns an empty
 * string. Both setters discard what they are given. The processing block, and through it the input
 * channel, is read from the parent node. Subclasses report their entities by filling a caller's
 * dictionary through GetEntities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract partial class XmxConfigurationSection : ConfigurationNode, IXmxConfigurationSection, ICustomFullDisplayRangeDataEntityOwner, IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IXmxDataEntityOwner
	{
		public override string Name
		{
			get
			{
				return this.NodeType.Name;
			}
			set
			{
			}
		}

		public IInputChannel InputChannel
		{
			get
			{
				// This is null when Parent is null or is not an XmxProcessingBlock, so callers
				// must allow for a detached section.
				XmxProcessingBlock processingBlock = this.ProcessingBlock;
				if (processingBlock == null)
				{
					return null;
				}
				return processingBlock.InputChannel;
			}
		}

		/// <summary>
		/// Implemented explicitly so that IDataEntityOwner callers see the general ProcessingBlock
		/// type, while the public property keeps the XMX-specific type.
		/// </summary>
		[DependsOnProperty("Parent")]
		ProcessingBlock IDataEntityOwner.ProcessingBlock
		{
			get
			{
				return this.ProcessingBlock;
			}
		}

		[DependsOnProperty("Parent")]
		public XmxProcessingBlock ProcessingBlock
		{
			get
			{
				return Parent as XmxProcessingBlock;
			}
		}

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return XmxConfigurationSection.PersistanceDefinition;
			}
		}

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
		/// Created once per instance and exposed get-only, so the aggregation object itself is not
		/// replaced.
		/// </summary>
		public ObservableCollectionsAggregation<IDataEntity> DataEntities { get; } = new ObservableCollectionsAggregation<IDataEntity>();

		protected XmxConfigurationSection()
		{
		}

		protected XmxConfigurationSection(Guid id)
			: base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// True when at least one requested type is among the XMX device types. An empty
			// argument list gives false.
			return devices.Intersect(GlobalProvider.XmxDeviceTypes).Any<DeviceType>();
		}

		/// <summary>
		/// Subclasses add their entities of type TEntity to the given dictionary, keyed by Guid.
		/// </summary>
		public abstract void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity;

		/// <summary>
		/// No factory is passed because the class is abstract. The definition adds no properties
		/// and chains to ConfigurationNode's.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxConfigurationSection> PersistanceDefinition = new PersistedElementDefinition<XmxConfigurationSection>("XmxConfigurationSection", Array.Empty<IPropertyDefinition<XmxConfigurationSection>>(), ConfigurationNode.PersistanceDefinition, null);
	}
}
