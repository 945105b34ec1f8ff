/*
 * Adds the monitoring variant of the XMX configuration section as an abstract class, marked with
 * IMonitoringConfigurationSection and given its own persisted element. Apart from the element
 * definition and the constructors, everything comes from XmxConfigurationSection.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxMonitoringConfigurationSection : XmxConfigurationSection, IXmxMonitoringConfigurationSection, IXmxConfigurationSection, ICustomFullDisplayRangeDataEntityOwner, IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IXmxDataEntityOwner, IMonitoringConfigurationSection
	{
		/// <summary>
		/// Returns this class's definition, so persistence uses the monitoring element name rather
		/// than the base section's.
		/// </summary>
		public override IElementDefinition ElementDefinition
		{
			get
			{
				return XmxMonitoringConfigurationSection.PersistanceDefinition;
			}
		}

		protected XmxMonitoringConfigurationSection()
		{
		}

		/// <summary>
		/// Passes a known identifier to the base, for callers that rebuild a section with an
		/// existing id.
		/// </summary>
		internal XmxMonitoringConfigurationSection(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Defines no properties of its own and chains to XmxConfigurationSection's definition, so
		/// the stored data is the inherited set.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxMonitoringConfigurationSection> PersistanceDefinition = new PersistedElementDefinition<XmxMonitoringConfigurationSection>("XmxMonitoringConfigurationSection", Array.Empty<IPropertyDefinition<XmxMonitoringConfigurationSection>>(), XmxConfigurationSection.PersistanceDefinition, null);
	}
}
