/*
 * Declares four MPC4G2 contracts. An owner of monitoring waveform data adds a settable point count
 * and speed-reference ownership. A base data entity exposes its processing block, and a dynamic
 * data entity extends it with sampling settings. An alarm is tied to a static data entity and a
 * scalar component, and can say whether a given limit is disabled.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{

	/// <summary>
	/// Joins the waveform, domain and sampling owner contracts with the MPC4G2 and VM600
	/// speed-reference owner contracts.
	/// </summary>
	public interface IMpc4g2MonitoringWaveformDataEntityOwner : IMpc4g2WaveformDataEntityOwner, IMpc4g2DataEntityDomainOwner, IMpc4g2DataEntityOwner, IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IDataEntityDomainOwner, IStaticDataEntityOwner, ISamplingSettingsOwner, IMonitoringWaveformDataEntityOwner, IMonitoringSamplingSettingsOwner, IMonitoringFrequencySpanParametersOwner, ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities.IMpc4g2SpeedReferenceOwner, ch.AlraBex.Lantaria.Vm600.ISpeedReferenceOwner
	{
		/// <summary>
		/// The only settable member in these contracts; it holds the number of waveform points.
		/// </summary>
		int PointCount { get; set; }
	}

	/// <summary>
	/// Adds the shared dynamic data entity contract and exposes the MPC4G2-specific sampling
	/// settings.
	/// </summary>
	public interface IMpc4g2DynamicDataEntity : IMpc4g2DataEntity, IDataEntity, ILantariaEntity, IAlarmsOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IDynamicDataEntity
	{
		/// <summary>
		/// Sampling settings come as the concrete Mpc4g2SamplingSettings type rather than an
		/// interface.
		/// </summary>
		Mpc4g2SamplingSettings Sampling { get; }
	}

	/// <summary>
	/// Base for the MPC4G2 data entities here. Like IMpc4g2DataEntityOwner, it exposes the
	/// processing block it belongs to.
	/// </summary>
	public interface IMpc4g2DataEntity : IDataEntity, ILantariaEntity, IAlarmsOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble
	{
		Mpc4g2ProcessingBlock ProcessingBlock { get; }
	}

	/// <summary>
	/// An alarm bound to a static data entity and to the scalar component whose value the alarm
	/// watches.
	/// </summary>
	public interface IMpc4g2Alarm : IAlarm, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble
	{
		IMpc4g2StaticDataEntity DataEntity { get; }

		Mpc4g2ScalarComponent ScalarComponent { get; }

		/// <summary>
		/// Answers whether the given limit is switched off for this alarm, one limit at a time.
		/// </summary>
		bool IsLimitDisabled(AlarmBooleanEntityLimit limit);
	}
}
