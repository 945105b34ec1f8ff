/*
 * Declares the configuration contract for an OPC UA device, plus the enums its settings use. A
 * device holds processing blocks and states groups in slot collections, and carries its connection
 * settings: server URL, security policy, message security mode and authentication. Each enum
 * member names a localized text key, and the EnumDisplayNameTypeConverter on each enum type lets
 * those texts stand in for the raw member names.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization.Packages.OpcUa;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using OpcUaTexts = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa;

/// <summary>
/// Extending IDevice and ISystemWithProcessingSlotCollection lets an OPC UA device be handled by
/// any code that works with those two contracts.
/// </summary>
public interface IOpcUaDevice : IDevice, ISystemWithProcessingSlotCollection
{
    SlotCollection<OpcUaProcessingBlock> ProcessingBlocks { get; }
    SlotCollection<OpcUaStatesGroup> StatesGroups { get; }

    string OpcUaServerUrl { get; set; }
    OpcUaSecurityPolicy SecurityPolicy { get; set; }
    OpcUaMessageSecurityMode MessageSecurityMode { get; set; }
    OpcUaAuthentication Authentication { get; set; }

    /// <summary>
    /// Takes another device of the same contract, so an implementation can compare every connection
    /// setting declared here.
    /// </summary>
    bool HasSameSettings(IOpcUaDevice opcUaDevice);
}

/// <summary>
/// The numbers on the members are set explicitly, so each one keeps its value even if the members
/// are reordered.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum OpcUaSecurityPolicy
{
    [LocalizedDisplayName(typeof(OpcUaTexts), "SecurityPolicy_None")]
    None = 0,

    [LocalizedDisplayName(typeof(OpcUaTexts), "SecurityPolicy_Basic256")]
    Basic256 = 1,

    [LocalizedDisplayName(typeof(OpcUaTexts), "SecurityPolicy_Basic128Rsa15")]
    Basic128Rsa15 = 2,

    [LocalizedDisplayName(typeof(OpcUaTexts), "SecurityPolicy_Basic256Sha256")]
    Basic256Sha256 = 3,

    [LocalizedDisplayName(typeof(OpcUaTexts), "SecurityPolicy_Aes128Sha256RsaOaep")]
    Aes128Sha256RsaOaep = 4,

    [LocalizedDisplayName(typeof(OpcUaTexts), "SecurityPolicy_Aes256Sha256RsaPss")]
    Aes256Sha256RsaPss = 5
}

[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum OpcUaMessageSecurityMode
{
    [LocalizedDisplayName(typeof(OpcUaTexts), "MessageSecurityMode_None")]
    None = 0,

    [LocalizedDisplayName(typeof(OpcUaTexts), "MessageSecurityMode_Sign")]
    Sign = 1,

    [LocalizedDisplayName(typeof(OpcUaTexts), "MessageSecurityMode_SignAndEncrypt")]
    SignAndEncrypt = 2
}

[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum OpcUaTimestamping
{
    [LocalizedDisplayName(typeof(OpcUaTexts), "Timestamping_OpcUaSourceTimestamp")]
    OpcUaSourceTimestamp = 0,

    [LocalizedDisplayName(typeof(OpcUaTexts), "Timestamping_OpcUaServerTimestamp")]
    OpcUaServerTimestamp = 1,

    [LocalizedDisplayName(typeof(OpcUaTexts), "Timestamping_CymedorServerTimestamp")]
    CymedorServerTimestamp = 2
}
