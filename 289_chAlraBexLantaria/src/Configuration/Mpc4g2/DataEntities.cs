/*
 * Declares two MPC4G2 data entity contracts. One is an owner that, besides the common
 * configuration-node and input channel owner behaviour, exposes the processing block it belongs
 * to. The other is a small contract that pairs a frequency scalar component with the physical
 * quantity it is measured in.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{

	/// <summary>
	/// Every MPC4G2 data entity owner exposes the processing block it is attached to.
	/// </summary>
	public interface IMpc4g2DataEntityOwner : IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble
	{
		Mpc4g2ProcessingBlock ProcessingBlock { get; }
	}

	/// <summary>
	/// Stands alone, with no base interfaces, so it can be added to any data entity that carries a
	/// frequency value.
	/// </summary>
	public interface IMpc4g2FrequencyExtractedDataOwnerDataEntity
	{
		Mpc4g2ScalarComponent FrequencyScalarComponent { get; }

		PhysicalQuantity FrequencyPhysicalQuantity { get; }
	}
}
