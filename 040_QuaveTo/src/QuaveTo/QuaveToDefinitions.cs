using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.OpcServer;

#pragma warning disable CA1028 // Enum Storage should be Int32

namespace QuaveTo;

/// <summary>
/// Each value is a single bit so masks can be combined, e.g. ActiveState|Quality is 9.
/// </summary>
[SuppressMessage("Minor Code Smell", "S2344:Enumeration type names should not have \"Flags\" or \"Enum\" suffixes")]
[Flags]
public enum EventChangeMask
{
    ActiveState = 1, // True if Active State is Changed  
    AckState = 2, // True if Ack Statechanged
    EnableState = 4, // True if Enable State  is changed
    Quality = 8, // True if Quality state changed
    Severity = 16, //  True if Severity State is changed
    SubCondition = 32, // True if a Sub Condition is active
    Message = 64, // True if message is set
    Attribute = 128 // True if an Attribute is Changed
}

[SuppressMessage("Minor Code Smell", "S2344:Enumeration type names should not have \"Flags\" or \"Enum\" suffixes")]
[Flags]
public enum ConditionState
{
    Enabled = 1, // True if in a Enabled State
    Active = 2, // True if i the ActiveState is set
    Acked = 4 // if once acknowledge this set is set
}

[SuppressMessage("Minor Code Smell", "S2344:Enumeration type names should not have \"Flags\" or \"Enum\" suffixes")]
[Flags]
public enum EventType
{
    SimpleEvent = 1,
    TrackingEvent = 2,
    ConditionEvent = 4,
    /// <summary>
    /// All is the union of the three event types, 1|2|4.
    /// </summary>
    All = 7
}

[SuppressMessage("Minor Code Smell", "S2344:Enumeration type names should not have \"Flags\" or \"Enum\" suffixes")]
[Flags]
public enum EventFilter
{
    ByEvent = 1,
    ByCategory = 2,
    BySeverity = 4,
    ByArea = 8,
    BySource = 16
}

public enum EventBrowseType
{
    Area = 1,
    Source = 2
}

public enum OpcServerState
{
    OPC_STATUS_RUNNING = 1,
    OPC_STATUS_FAILED = 2,
    OPC_STATUS_NOCONFIG = 3,
    OPC_STATUS_SUSPENDED = 4,
    OPC_STATUS_TEST = 5,
    OPC_STATUS_COMM_FAULT = 6
}

/// <summary>
/// There is no value 1, and declaration order does not affect the values.
/// </summary>
public enum BROWSEMODE
{
    VIRTUAL = 2,
    REAL = 0
}

public enum OPCV3BrowseType
{
    OPC_BROWSE_FILTER_ALL = 1,
    OPC_BROWSE_FILTER_BRANCHES = 2,
    OPC_BROWSE_FILTER_ITEMS = 3
}

public enum OPCV3NodeType
{
    OPC_BROWSE_HASCHILDREN = 1,
    OPC_BROWSE_ISITEM = 2
}

/// <summary>
/// Minimum and Low share 1, so ToString of 1 may give either name. Levels are lower bounds, e.g.
/// severity 500 lies between Medium 401 and MediumHigh 601.
/// </summary>
public enum OpcSeverityLevel
{
    Minimum = 1,
    Low = 1,
    MediumLow = 201,
    Medium = 401,
    MediumHigh = 601,
    High = 801,
    Maximum = 1000
}

/// <summary>
/// The top two bits give the main quality: 0x00 bad, 0x40 uncertain, 0xC0 good. Lower bits add a
/// substatus, so COMM_FAILURE 0x18 is a bad quality and LOCAL_OVERRIDE 0xd8 a good one.
/// </summary>
public enum OPCQuality : short
{
    BAD = 0x00,
    UNCERTAIN = 0x40,
    GOOD = 0xC0,
    CONFIG_ERROR = 0x04,
    NOT_CONNECTED = 0x08,
    DEVICE_FAILURE = 0x0c,
    SENSOR_FAILURE = 0x10,
    LAST_KNOWN = 0x14,
    COMM_FAILURE = 0x18,
    OUT_OF_SERVICE = 0x1c,
    LAST_USABLE = 0x44,
    SENSOR_CAL = 0x50,
    EGU_EXCEEDED = 0x54,
    SUB_NORMAL = 0x58,
    LOCAL_OVERRIDE = 0xd8,
    LIMIT_OK = 0x00
}

public enum OPCAccess : short
{
    READABLE = 0x1,
    WRITEABLE = 0x2,
    /// <summary>
    /// READWRITEABLE equals READABLE|WRITEABLE, 0x1|0x2.
    /// </summary>
    READWRITEABLE = 0x3
}

public enum OPCBROWSEDIRECTION
{
    OPC_BROWSE_UP = 1,
    OPC_BROWSE_DOWN = 2,
    OPC_BROWSE_TO = 3
}

public enum OPCBROWSETYPE
{
    OPC_BRANCH = 0x1,
    OPC_LEAF = 0x2,
    OPC_FLAT = 0x3
}

public enum ClientUpdateHandlingMode
{
    ManyChanges = 0x0,
    ManyItems = 0x1
}
