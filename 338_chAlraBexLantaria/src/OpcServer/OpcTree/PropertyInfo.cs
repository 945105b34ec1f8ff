/*
 * Defines a fixed catalogue of item properties, each pairing a numeric property id with a
 * localized name, a description, a value type and a data-dependence flag. Every instance is built
 * by the static property initializers below, and the internal constructor appends it to one shared
 * static list, which PropertyInfoList exposes. Tree nodes pick entries from this catalogue when
 * they build their property lists. They then answer value requests by switching on the same PROPID
 * constants, so an id, its static entry and the switch cases that serve it must stay in step.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.OpcServer.Properties;

public class PropertyInfo
{
    /// <summary>
    /// Ids in the low hundreds form the first group. Each id is used both to tag a catalogue entry
    /// and as a switch label in node code, so changing a value here changes both.
    /// </summary>
    public const int PROPID_ENGINEERING_UNIT = 100;
    public const int PROPID_DESCRIPTION = 101;
    public const int PROPID_FULL_DISPLAY_RANGE_MAX = 102;
    public const int PROPID_FULL_DISPLAY_RANGE_MIN = 103;
    public const int PROPID_TIMEZONE = 108;

    /// <summary>
    /// Application-specific ids, numbered in blocks: 50xx for general signal details, 51xx for
    /// acquisition settings, 52xx for durations and 53xx for spectrum details.
    /// </summary>
    public const int PROPID_PHYSICAL_QUANTITY = 5001;
    public const int PROPID_QUALIFIER = 5002;
    public const int PROPID_UNIT_QUALIFIER = 5003;
    public const int PROPID_ACTIVATION_STATE = 5004;
    public const int PROPID_MACHINERY_FULL_PATH = 5005;
    public const int PROPID_HARDWARE_FULL_PATH = 5006;
    public const int PROPID_DATA_TYPE = 5007;
    public const int PROPID_DEVICE_TYPE = 5008;
    public const int PROPID_SENSITIVITY = 5009;
    public const int PROPID_SIGNAL_ORIGIN = 5010;
    public const int PROPID_SPEED_REFERENCE = 5011;
    public const int PROPID_SPEED_VALUE = 5012;
    public const int PROPID_SEVERITY_LEVEL = 5013;
    public const int PROPID_SEVERITY_NAME = 5014;
    public const int PROPID_SAMPLING_MODE = 5101;
    public const int PROPID_BANDWIDTH = 5102;
    public const int PROPID_RESOLUTION = 5103;
    public const int PROPID_POINT_COUNT = 5201;
    public const int PROPID_TIME_DURATION_VALUE = 5202;
    public const int PROPID_TIME_DURATION_UNIT = 5203;
    public const int PROPID_REVOLUTION_DURATION_VALUE = 5204;
    public const int PROPID_REVOLUTION_DURATION_UNIT = 5205;
    public const int PROPID_LINE_COUNT = 5301;
    public const int PROPID_WINDOW = 5302;
    public const int PROPID_BAND_START_STOP = 5303;
    public const int PROPID_FREQUENCY_MAX_VALUE = 5304;
    public const int PROPID_FREQUENCY_MAX_UNIT = 5305;
    public const int PROPID_ORDER_MAX_VALUE = 5306;
    public const int PROPID_ORDER_MAX_UNIT = 5307;

    /// <summary>
    /// Declared before the static properties on purpose: static initializers run in textual order,
    /// so this list must exist before the first constructor call adds to it. Moved below them, the
    /// first construction would dereference a null list.
    /// </summary>
    private static readonly List<PropertyInfo> _propertyInfoList = new List<PropertyInfo>();

    /// <summary>
    /// Name and Description are both filled from the same resource string here and in every other
    /// entry, so the two properties always read the same text.
    /// </summary>
    public static PropertyInfo EngineeringUnit { get; } = new PropertyInfo(PROPID_ENGINEERING_UNIT,
            Resources.Property_EngineeringUnit_Description, Resources.Property_EngineeringUnit_Description, typeof(string), false);

    public static PropertyInfo TagDescription { get; } = new PropertyInfo(PROPID_DESCRIPTION, Resources.Property_Description_Description,
            Resources.Property_Description_Description, typeof(string), false);

    public static PropertyInfo FullDisplayRangeMax { get; } = new PropertyInfo(PROPID_FULL_DISPLAY_RANGE_MAX,
            Resources.Property_FullDisplayRangeMax_Description, Resources.Property_FullDisplayRangeMax_Description, typeof(float), false);

    public static PropertyInfo FullDisplayRangeMin { get; } = new PropertyInfo(PROPID_FULL_DISPLAY_RANGE_MIN,
            Resources.Property_FullDisplayRangeMin_Description, Resources.Property_FullDisplayRangeMin_Description, typeof(float), false);

    /// <summary>
    /// Typed int, unlike the neighbouring display-range entries, which are float.
    /// </summary>
    public static PropertyInfo TimeZone { get; } = new PropertyInfo(PROPID_TIMEZONE, Resources.Property_TimeZone_Description, Resources.Property_TimeZone_Description,
            typeof(int), false);

    public static PropertyInfo PhysicalQuantity { get; } = new PropertyInfo(PROPID_PHYSICAL_QUANTITY, Resources.Property_PhysicalQuantity_Description,
            Resources.Property_PhysicalQuantity_Description, typeof(string), false);

    public static PropertyInfo Qualifier { get; } = new PropertyInfo(PROPID_QUALIFIER, Resources.Property_Qualifier_Description, Resources.Property_Qualifier_Description,
            typeof(string), false);

    public static PropertyInfo UnitQualifier { get; } = new PropertyInfo(PROPID_UNIT_QUALIFIER, Resources.Property_UnitQualifier_Description,
            Resources.Property_UnitQualifier_Description, typeof(string), false);

    public static PropertyInfo ActivationState { get; } = new PropertyInfo(PROPID_ACTIVATION_STATE, Resources.Property_ActivationState_Description,
            Resources.Property_ActivationState_Description, typeof(string), false);

    public static PropertyInfo MachineryFullPath { get; } = new PropertyInfo(PROPID_MACHINERY_FULL_PATH, Resources.Property_MachineryFullPath_Description,
            Resources.Property_MachineryFullPath_Description, typeof(string), false);

    public static PropertyInfo HardwareFullPath { get; } = new PropertyInfo(PROPID_HARDWARE_FULL_PATH, Resources.Property_HardwareFullPath_Description,
            Resources.Property_HardwareFullPath_Description, typeof(string), false);

    public static PropertyInfo DataType { get; } = new PropertyInfo(PROPID_DATA_TYPE, Resources.Property_DataType_Description, Resources.Property_DataType_Description,
            typeof(string), false);

    public static PropertyInfo DeviceType { get; } = new PropertyInfo(PROPID_DEVICE_TYPE, Resources.Property_DeviceType_Description,
            Resources.Property_DeviceType_Description, typeof(string), false);

    /// <summary>
    /// The first entry created with the data-dependence flag set. The others are SignalOrigin,
    /// SpeedValue, the two severity entries, SamplingMode, Bandwidth, Resolution, Window and
    /// BandStartStop.
    /// </summary>
    public static PropertyInfo Sensitivity { get; } = new PropertyInfo(PROPID_SENSITIVITY, Resources.Property_Sensitivity_Description, Resources.Property_Sensitivity_Description,
            typeof(string), true);

    public static PropertyInfo SignalOrigin { get; } = new PropertyInfo(PROPID_SIGNAL_ORIGIN, Resources.Property_SignalOrigin_Description, Resources.Property_SignalOrigin_Description,
            typeof(string), true);

    public static PropertyInfo SpeedReference { get; } = new PropertyInfo(PROPID_SPEED_REFERENCE, Resources.Property_SpeedReference_Description,
            Resources.Property_SpeedReference_Description, typeof(string), false);

    public static PropertyInfo SpeedValue { get; } = new PropertyInfo(PROPID_SPEED_VALUE, Resources.Property_SpeedValue_Description, Resources.Property_SpeedValue_Description,
            typeof(string), true);

    /// <summary>
    /// The only entry typed byte.
    /// </summary>
    public static PropertyInfo SeverityLevel { get; } = new PropertyInfo(PROPID_SEVERITY_LEVEL, Resources.Property_SeverityLevel_Description, Resources.Property_SeverityLevel_Description,
            typeof(byte), true);

    public static PropertyInfo SeverityName { get; } = new PropertyInfo(PROPID_SEVERITY_NAME, Resources.Property_SeverityName_Description, Resources.Property_SeverityName_Description,
            typeof(string), true);

    public static PropertyInfo SamplingMode { get; } = new PropertyInfo(PROPID_SAMPLING_MODE, Resources.Property_SamplingMode_Description, Resources.Property_SamplingMode_Description,
            typeof(string), true);

    public static PropertyInfo Bandwidth { get; } = new PropertyInfo(PROPID_BANDWIDTH, Resources.Property_Bandwidth_Description, Resources.Property_Bandwidth_Description,
            typeof(string), true);

    public static PropertyInfo Resolution { get; } = new PropertyInfo(PROPID_RESOLUTION, Resources.Property_Resolution_Description, Resources.Property_Resolution_Description,
            typeof(string), true);

    public static PropertyInfo PointCount { get; } = new PropertyInfo(PROPID_POINT_COUNT, Resources.Property_PointCount_Description, Resources.Property_PointCount_Description,
            typeof(int), false);

    /// <summary>
    /// Registered before the duration entries even though its id, 5301, is higher. The list keeps
    /// declaration order, not id order.
    /// </summary>
    public static PropertyInfo LineCount { get; } = new PropertyInfo(PROPID_LINE_COUNT, Resources.Property_LineCount_Description, Resources.Property_LineCount_Description,
            typeof(int), false);

    public static PropertyInfo Window { get; } = new PropertyInfo(PROPID_WINDOW, Resources.Property_Window_Description, Resources.Property_Window_Description,
            typeof(string), true);

    public static PropertyInfo BandStartStop { get; } = new PropertyInfo(PROPID_BAND_START_STOP, Resources.Property_BandStartStop_Description, Resources.Property_BandStartStop_Description,
            typeof(string), true);

    public static PropertyInfo FrequencyMaxValue { get; } = new PropertyInfo(PROPID_FREQUENCY_MAX_VALUE, Resources.Property_FrequencyMaxValue_Description,
            Resources.Property_FrequencyMaxValue_Description, typeof(float), false);

    public static PropertyInfo FrequencyMaxUnit { get; } = new PropertyInfo(PROPID_FREQUENCY_MAX_UNIT, Resources.Property_FrequencyMaxUnit_Description,
            Resources.Property_FrequencyMaxUnit_Description, typeof(string), false);

    public static PropertyInfo OrderMaxValue { get; } = new PropertyInfo(PROPID_ORDER_MAX_VALUE, Resources.Property_OrderMaxValue_Description, Resources.Property_OrderMaxValue_Description,
            typeof(float), false);

    public static PropertyInfo OrderMaxUnit { get; } = new PropertyInfo(PROPID_ORDER_MAX_UNIT, Resources.Property_OrderMaxUnit_Description, Resources.Property_OrderMaxUnit_Description,
            typeof(string), false);

    /// <summary>
    /// These four duration entries come last in the list, after the 53xx spectrum entries.
    /// </summary>
    public static PropertyInfo TimeDurationValue { get; } = new PropertyInfo(PROPID_TIME_DURATION_VALUE, Resources.Property_TimeMDurationValue_Description,
            Resources.Property_TimeMDurationValue_Description, typeof(float), false);

    public static PropertyInfo TimeDurationUnit { get; } = new PropertyInfo(PROPID_TIME_DURATION_UNIT, Resources.Property_TimeDurationUnit_Description,
            Resources.Property_TimeDurationUnit_Description, typeof(string), false);

    public static PropertyInfo RevolutionDurationValue { get; } = new PropertyInfo(PROPID_REVOLUTION_DURATION_VALUE, Resources.Property_RevolutionDurationValue_Description,
            Resources.Property_RevolutionDurationValue_Description, typeof(float), false);

    public static PropertyInfo RevolutionDurationUnit { get; } = new PropertyInfo(PROPID_REVOLUTION_DURATION_UNIT, Resources.Property_RevolutionDurationUnit_Description,
            Resources.Property_RevolutionDurationUnit_Description, typeof(string), false);

    /// <summary>
    /// Yields the entries in the order they were constructed. The list is exposed as IEnumerable,
    /// so callers can read it but have no Add method through this property.
    /// </summary>
    public static IEnumerable<PropertyInfo> PropertyInfoList => _propertyInfoList;

    /// <summary>
    /// One of the PROPID constants above. The class does not check ids for uniqueness.
    /// </summary>
    public int PropertyId { get; }

    public string Name { get; }

    public string Description { get; }

    /// <summary>
    /// The CLR type of the value this property carries, for example string, float, int or byte.
    /// </summary>
    public Type Type { get; }

    /// <summary>
    /// Carried unchanged from construction. The type only stores it.
    /// </summary>
    public bool IsDataDependent { get; }

    /// <summary>
    /// Internal, so only this assembly can create entries. Every call, including any beyond the
    /// static ones, appends another item to the shared list without checking for an existing id.
    /// </summary>
    internal PropertyInfo(int propertyId, string name, string description, Type type, bool isDataDependent)
    {
        PropertyId = propertyId;
        Name = name;
        Description = description;
        Type = type;
        IsDataDependent = isDataDependent;
        _propertyInfoList.Add(this);
    }
}
