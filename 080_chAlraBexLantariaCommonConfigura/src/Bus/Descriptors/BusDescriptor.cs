/*
 * Two enums for bus wiring. ConnectionType numbers its members implicitly, starting at Unknown =
 * 0. BusType gives every member an explicit value and uses EnumDisplayNameTypeConverter.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

/// <summary>
/// Values follow declaration order, so inserting a member before Bus shifts every later number.
/// </summary>
public enum ConnectionType
{
    Unknown,
    Data,
    Relay,
    RedLine,
    Status,
    TachoData,
    Wire,
    Closed,
    Star,
    Multiplexed,
    Dedicated,
    AuxiliaryData,
    Bus
}

/// <summary>
/// Only RawBus, OcBus and TachoDataBus carry localized display names; Unknown is 0 even though it
/// is listed fourth.
/// </summary>
[TypeConverter(typeof(EnumDisplayNameTypeConverter))]
public enum BusType
{
    [LocalizedDisplayName(typeof(SystemBus), nameof(SystemBus.BusType_RawBus))]
    RawBus = 1,
    [LocalizedDisplayName(typeof(SystemBus), nameof(SystemBus.BusType_OcBus))]
    OcBus = 2,
    [LocalizedDisplayName(typeof(SystemBus), nameof(SystemBus.BusType_TachoBus))]
    TachoDataBus = 3,
    Unknown = 0,
    SubblockI = 4,
    SubblockII = 5,
    XmxDynamic = 6,
    XmxTachoOutput = 7,
    Standard = 8,
    Ethernet = 9,
    Group = 10,
    Accessory = 11,
    Local = 12
}
