/*
 * Declares the contracts and enumerations for configuring an Mpc4g2 device: interfaces for
 * relay-input owners, a shaft absolute vibration processing block, static, waveform and spectrum
 * data entities and their owners, and factories that pair an applicability test with a creator,
 * plus enums for device states, status flags, inputs and display choices. The interfaces hold only
 * properties and method signatures, so they carry no shared state and require no call order. Most
 * interfaces restate their full inherited interface list, so removing a name from one list does
 * not remove that contract if another base still brings it in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Units;

using IFrameworkConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;
using IValidationConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable;
using LocalizationCommon = ch.AlraBex.Lantaria.Localization.Common;
using CommonPackages = ch.AlraBex.Lantaria.Localization.Packages.Common;
using Vm600Packages = ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using Vm600ConfigurationPackages = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

#region IMpc4g2RelayInputOwner

/// <summary>
/// Both Input and IsInputInverted are settable, so an implementation can change the source entity
/// and its inversion separately; Device is read-only.
/// </summary>
public interface IMpc4g2RelayInputOwner : IMpc4g2Relay, IRelay, IConfigurationNodeSlotElement, ISlotElement,
	IConfigurationNode, ILantariaCloneable, ICloneable, IValidationConfigurationValidable, IFrameworkConfigurationValidable,
	IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged,
	IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject,
	IRenewIdAble
{
	Mpc4g2Device Device { get; }

	Mpc4g2BooleanEntity Input { get; set; }

	bool IsInputInverted { get; set; }
}

#endregion Interfaces

#region IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock

/// <summary>
/// Exposes the device, input channel and physical quantity alongside separate protection and
/// monitoring sections, all read-only, so a caller cannot swap them through this interface.
/// </summary>
public interface IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock : ISinglePoint, IPoint, IConfigurationNode,
	ILantariaCloneable, ICloneable, IValidationConfigurationValidable, IFrameworkConfigurationValidable,
	IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged,
	IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject,
	IRenewIdAble
{
	Mpc4g2Device Device { get; }

	IMpc4g2DynamicInputChannel InputChannel { get; }

	PhysicalQuantity PhysicalQuantity { get; }

	IMpc4g2ShaftAbsoluteVibrationSingleChannelProtectionSection Protection { get; }

	IMpc4g2ShaftAbsoluteVibrationSingleChannelMonitoringSection Monitoring { get; }
}

#endregion IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock

#region IMpc4g2StaticDataEntity

/// <summary>
/// The amplitude alarm is the only settable member; the scalar components, specific alarms and
/// owner can only be read.
/// </summary>
public interface IMpc4g2StaticDataEntity : IMpc4g2DataEntity, IDataEntity, ILantariaEntity, IAlarmsOwner, IConfigurationNode,
	ILantariaCloneable, ICloneable, IValidationConfigurationValidable, IFrameworkConfigurationValidable,
	IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged,
	IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject,
	IRenewIdAble, IAlarmStaticDataEntity, IStaticDataEntity, IAlarmStateEntityOwner, IStateEntitiesOwner,
	INumberedStaticDataEntity, ICustomFullDisplayRangeDataEntity
{
	Mpc4g2ProcessingBlock ProcessingBlock { get; }

	/// <summary>
	/// Lists the dimensions a scalar component may use for this entity; the owner's
	/// GetDefaultPhysicalQuantity takes one of these dimensions with the entity.
	/// </summary>
	IEnumerable<ScalarComponentDimension> AvailableScalarComponentDimensions { get; }

	IEnumerable<IAlarm> SpecificAlarms { get; }

	IMpc4g2StaticDataEntityOwner EntityOwner { get; }

	Mpc4g2ScalarComponent AmplitudeScalarComponent { get; }

	Mpc4g2AmplitudeFixedLimitsAlarm AmplitudeFixedLimitsAlarm { get; set; }

	IEnumerable<Mpc4g2ScalarComponent> ScalarComponents { get; }
}

#endregion IMpc4g2StaticDataEntity

#region IMpc4g2StaticDataEntityOwner

public interface IMpc4g2StaticDataEntityOwner : IMpc4g2DataEntityOwner, IDataEntityOwner, IInputChannelOwner,
	IConfigurationNode, ILantariaCloneable, ICloneable, IValidationConfigurationValidable, IFrameworkConfigurationValidable,
	IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged,
	IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject,
	IRenewIdAble
{
	IEnumerable<IMpc4g2StaticDataEntity> Mpc4g2StaticDataEntities { get; }

	/// <summary>
	/// Takes both the dimension and the entity, so the default can differ between two entities of
	/// the same owner for the same dimension.
	/// </summary>
	PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity);

	/// <summary>
	/// Returns nothing and takes a caller-supplied dictionary keyed by Guid, so the caller creates
	/// the collection and keeps it after the call; TEntity must be a reference type that implements
	/// IDataEntity.
	/// </summary>
	void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity;

	/// <summary>
	/// Works like GetEntities but writes into a caller-supplied list and is narrowed by a
	/// DataEntityLink.
	/// </summary>
	void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity;
}

#endregion IMpc4g2StaticDataEntityOwner

#region IMpc4g2WaveformDataEntity

public interface IMpc4g2WaveformDataEntity : IMpc4g2DynamicDataEntity, IMpc4g2DataEntity, IDataEntity, ILantariaEntity,
	IAlarmsOwner, IConfigurationNode, ILantariaCloneable, ICloneable, IValidationConfigurationValidable,
	IFrameworkConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor,
	INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject,
	IDefinitionCapableObject, IRenewIdAble, IDynamicDataEntity, IWaveformDataEntity
{
	SensorOrientationValue SensorOrientation { get; }
}

#endregion IMpc4g2WaveformDataEntity

#region IMpc4g2WaveformDataEntityOwner

/// <summary>
/// Adds the sampling-settings and static-owner contracts to the data entity owner contract, and
/// exposes a single read-only waveform entity with its point count.
/// </summary>
public interface IMpc4g2WaveformDataEntityOwner : IMpc4g2DataEntityDomainOwner, IMpc4g2DataEntityOwner, IDataEntityOwner,
	IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, IValidationConfigurationValidable,
	IFrameworkConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor,
	INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject,
	IDefinitionCapableObject, IRenewIdAble, IDataEntityDomainOwner, IStaticDataEntityOwner, ISamplingSettingsOwner
{
	int PointCount { get; }

	Mpc4g2WaveformDataEntity Waveform { get; }
}

#endregion IMpc4g2WaveformDataEntityOwner

/// <summary>
/// IsApplicable and GetSensorOkRegions take the same sensor chain, so one factory can be checked
/// against a chain before it is asked for that chain's regions.
/// </summary>
public interface IMpc4g2SensorOkRegionsFactory
{
	bool IsApplicable(ISensorChain sensorChain);

	IEnumerable<Mpc4g2SensorOkRegion> GetSensorOkRegions(ISensorChain sensorChain);
}

#region IMpc4g2SpectrumDataEntityOwner

public interface IMpc4g2SpectrumDataEntityOwner : ISpectrumDataEntityOwner, IMpc4g2DataEntityDomainOwner,
	IMpc4g2DataEntityOwner, IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable,
	IValidationConfigurationValidable, IFrameworkConfigurationValidable, IConfigurationSerializationReferenceable,
	ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject,
	IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IDataEntityDomainOwner,
	IStaticDataEntityOwner, ISamplingSettingsOwner
{
	/// <summary>
	/// WindowType is settable while Spectrum is read-only, so the window choice is the part of this
	/// owner a caller can change through the interface.
	/// </summary>
	Mpc4g2WindowType WindowType { get; set; }

	IMpc4g2SpectrumDataEntity Spectrum { get; }
}

#endregion IMpc4g2SpectrumDataEntityOwner

#region IRelayInput

public interface IRelayInput
{
	/// <summary>
	/// Read-only, so whether a type can act as a relay input is decided by the implementing class.
	/// </summary>
	bool IsSupportedForRelayInput { get; }
}

#endregion Interfaces

#region ISElteToEntityFactory

public interface ISElteToEntityFactory
{
	bool IsApplicable(Mpc4g2SMaxMethod sMaxMethod);

	/// <summary>
	/// The null default is bound where the call is compiled, so calls made through this interface
	/// pass null when the argument is left out, even if an implementing class declares another
	/// default.
	/// </summary>
	Mpc4g2SMaxStaticDataEntity CreateEntity(IMpc4g2DataEntity dataEntityToCopyParametersFrom = null);
}

#endregion Interfaces

#region IVElteToEntityFactory

public interface IVElteToEntityFactory
{
	bool IsApplicable(Mpc4g2VMaxMethod vMaxMethod);

	/// <summary>
	/// Mirrors the S-max factory: IsApplicable takes a V-max method, and CreateEntity can copy
	/// parameters from an existing entity or be called with none.
	/// </summary>
	Mpc4g2VMaxStaticDataEntity CreateEntity(IMpc4g2DataEntity dataEntityToCopyParametersFrom = null);
}

#endregion Interfaces

#region Enums

/// <summary>
/// Plus is 0, so a field of this type that is never assigned reads as Plus.
/// </summary>
public enum Mpc4g2AcAnalogOutputOperator
{
	Plus = 0,
	Minus = 1,
}

#endregion Enums

/// <summary>
/// Alert, Danger and SensorNok are 0 to 2, and each name is looked up in the same localization
/// package.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum Mpc4g2CommonBooleanEntityType
{
	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.CommonBooleanEntityType), "Alert")]
	Alert = 0,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.CommonBooleanEntityType), "Danger")]
	Danger = 1,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.CommonBooleanEntityType), "SensorNok")]
	SensorNok = 2,
}

#region Enums

/// <summary>
/// The backing type is uint, so all 32 bits can hold flags; bits 0 to 17 and bit 28 are used, and
/// bits 18 to 27 have no name.
/// </summary>
[Flags]
public enum Mpc4g2DataFlags : uint
{
	None = 0x00000000,
	SaturationAc = 0x00000001,
	SaturationDc = 0x00000002,
	Stabilization = 0x00000004,
	SensorNotOk = 0x00000008,
	SensorNotOkAux = 0x00000010,
	TachoOverflow = 0x00000020,
	TachoDividerOn = 0x00000040,
	TachoMissed = 0x00000080,
	OverSpeed = 0x00000100,
	UnderSpeed = 0x00000200,
	ResamplingFreqOutOfSpec = 0x00000400,
	TachoGlitch = 0x00000800,
	OverAcceleration = 0x00001000,
	OverDecelaration = 0x00002000,
	TachoNotReceived = 0x00004000,
	AnalogHpFilterPhaseCompensated = 0x00008000,
	SensorAlarmBypass = 0x00010000,
	ChannelAlarmBypass = 0x00020000,
	OutOfScale = 0x10000000,
	/// <summary>
	/// OR of the seven speed and tacho-signal bits from 0x100 to 0x4000, giving 0x7F00; (flags
	/// &amp; TachoInvalid) != 0 is true if any one is set, for example 0x108 &amp; 0x7F00 = 0x100.
	/// TachoOverflow, TachoDividerOn and TachoMissed (0x20 to 0x80) are not part of it. Because of
	/// [Flags], a value of exactly 0x7F00 prints as TachoInvalid.
	/// </summary>
	TachoInvalid = OverSpeed | UnderSpeed | ResamplingFreqOutOfSpec | TachoGlitch | OverAcceleration | OverDecelaration | TachoNotReceived,
}

/// <summary>
/// The backing type is byte, so Unknown = 255 is the largest value it can hold, and the four named
/// indexes are 0 to 3.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum Mpc4g2DeviceDsiIndex : byte
{
	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.Dsi), "TripMultiply")]
	TripMultiply = 0,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.Dsi), "AlarmBypass")]
	AlarmBypass = 1,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.Dsi), "AlarmReset")]
	AlarmReset = 2,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.Dsi), "MultiPurpose")]
	MultiPurpose = 3,

	[EnumMember]
	[LocalizedDisplayName(typeof(LocalizationCommon.Base), "Unknown")]
	Unknown = 255,
}

[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum Mpc4g2EccentricityCalculationMethod
{
	[LocalizedDisplayName(typeof(Vm600Packages.Mpc4g2), "Mpc4g2EccentricityCalculationMethodPerRevolution")]
	PerRevolution = 0,

	[LocalizedDisplayName(typeof(Vm600Packages.Mpc4g2), "Mpc4g2EccentricityCalculationMethodContinuous")]
	Continuous = 1,
}

/// <summary>
/// Fatal is 0, so an unassigned value reads as Fatal rather than Unknown.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum Mpc4g2ErrorClass : uint
{
	[EnumMember]
	Fatal = 0,

	[EnumMember]
	Error = 1,

	[EnumMember]
	NoError = 2,

	[EnumMember]
	Unknown = 3,

	/// <summary>
	/// This member and Undefined carry neither EnumMember nor a localized display name, unlike
	/// Fatal through Unknown.
	/// </summary>
	NoError_FirmwareIncompatible = 4,

	Undefined = 5,
}

[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum Mpc4g2FaultRelayInputType
{
	/// <summary>
	/// NotDefined is 0, so an unassigned fault relay input type reads as NotDefined.
	/// </summary>
	[LocalizedDisplayName(typeof(Vm600Packages.Relays), "FaultRelayInput_Undefined")]
	NotDefined = 0,

	[LocalizedDisplayName(typeof(Vm600Packages.Relays), "FaultRelayInput_CardOrPowerSupplyFailure")]
	CardOrPowerSupplyFailure = 1,

	[LocalizedDisplayName(typeof(Vm600Packages.Relays), "FaultRelayInput_CardOrSensorChainOrPowerSupplyFailure")]
	CardOrSensorChainOrPowerSupplyFailure = 2,
}

/// <summary>
/// The four dynamic inputs come first as 0 to 3 and the two auxiliary inputs follow as 4 and 5, so
/// a value below 4 is a dynamic input.
/// </summary>
public enum Mpc4g2InputId : uint
{
	DynInput1 = 0,
	DynInput2 = 1,
	DynInput3 = 2,
	DynInput4 = 3,
	AuxInput1 = 4,
	AuxInput2 = 5,
}

/// <summary>
/// Unknown is 0, so an unassigned status reads as Unknown; NormalOperation = 4 has no EnumMember or
/// localized display name.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum Mpc4g2LicensingStatus : uint
{
	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.Licensing), "Unknown")]
	Unknown = 0,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.Licensing), "NoLicense")]
	NoLicense = 1,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.Licensing), "InvalidLicense")]
	InvalidLicense = 2,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.Licensing), "ValidLicense")]
	ValidLicense = 3,

	NormalOperation = 4,
}

/// <summary>
/// Values 0 to 12 run without gaps, Unknown is 255, and Off and Undefined (256, 257) lie above the
/// byte range, which the uint backing type allows.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum Mpc4g2MonitoringOperatingMode : uint
{
	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "FirmwareNotSupported")]
	FirmwareNotSupported = 0,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "FirmwareNotLoaded")]
	FirmwareNotLoaded = 1,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "FirmwareIncompatible")]
	FirmwareIncompatible = 2,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "FirmwareNoLicense")]
	FirmwareNoLicense = 3,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "NotConfigured")]
	NotConfigured = 4,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "BadlyConfigured")]
	BadlyConfigured = 5,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "NotRunning")]
	NotRunning = 6,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "Configuring")]
	Configuring = 7,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "Configured")]
	Configured = 8,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "Overflow")]
	Overflow = 9,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "Running")]
	Running = 10,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "RunningEmpty")]
	RunningEmpty = 11,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.MonitoringOperatingMode), "Failed")]
	Failed = 12,

	[EnumMember]
	[LocalizedDisplayName(typeof(LocalizationCommon.Base), "Unknown")]
	Unknown = 255,

	/// <summary>
	/// Off and Undefined have no EnumMember or localized display name, unlike the values up to
	/// Unknown.
	/// </summary>
	Off = 256,

	Undefined = 257,
}

/// <summary>
/// PowerUp is 0, so an unassigned operating mode reads as PowerUp.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum Mpc4g2OperatingMode : uint
{
	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.OperatingMode), "PowerUp")]
	PowerUp = 0,

	/// <summary>
	/// Uses the "Running" display key, as does Maintenance, so both modes show the same text.
	/// </summary>
	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.OperatingMode), "Running")]
	SafeOperational = 1,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.OperatingMode), "FailSafe")]
	FailSafe = 2,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.OperatingMode), "Running")]
	Maintenance = 3,

	[EnumMember]
	[LocalizedDisplayName(typeof(Vm600ConfigurationPackages.OperatingMode), "Recovery")]
	Recovery = 4,

	[EnumMember]
	[LocalizedDisplayName(typeof(LocalizationCommon.Base), "Unknown")]
	Unknown = 255,

	/// <summary>
	/// The values from 256 up have no EnumMember or localized display name.
	/// </summary>
	NotAvailable = 256,

	Undefined = 257,

	RunningAsStandard = 258,

	RunningLockRequired = 259,
}

#endregion Enums

/// <summary>
/// The member names differ from their display keys: SensitivityOffset shows as "SlopeAndOffset" and
/// MinimumMaximum as "TwoPoints".
/// </summary>
public enum Mpc4g2OutputScalingMode
{
	[LocalizedDisplayName(typeof(CommonPackages.AnalogOutput), "UnknownScalingMode")]
	Unknown = 0,

	[LocalizedDisplayName(typeof(CommonPackages.AnalogOutput), "SlopeAndOffset")]
	SensitivityOffset = 1,

	[LocalizedDisplayName(typeof(CommonPackages.AnalogOutput), "TwoPoints")]
	MinimumMaximum = 2,
}

#region Enums

/// <summary>
/// Undefined is 0, so an unassigned function reads as Undefined; the six named functions are 1 to
/// 6, and each display key matches its member name.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum MathematicalFunction
{
	[LocalizedDisplayName(typeof(CommonPackages.MathematicalFunction), "Undefined")]
	Undefined = 0,

	[LocalizedDisplayName(typeof(CommonPackages.MathematicalFunction), "Sum")]
	Sum = 1,

	[LocalizedDisplayName(typeof(CommonPackages.MathematicalFunction), "Substraction")]
	Substraction = 2,

	[LocalizedDisplayName(typeof(CommonPackages.MathematicalFunction), "RmsSum")]
	RmsSum = 3,

	[LocalizedDisplayName(typeof(CommonPackages.MathematicalFunction), "RmsSubstraction")]
	RmsSubstraction = 4,

	[LocalizedDisplayName(typeof(CommonPackages.MathematicalFunction), "Min")]
	Min = 5,

	[LocalizedDisplayName(typeof(CommonPackages.MathematicalFunction), "Max")]
	Max = 6,
}

#endregion Enums
