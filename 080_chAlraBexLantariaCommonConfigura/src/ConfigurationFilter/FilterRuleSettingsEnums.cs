/*
 * Enumerations used by filter rule settings: measurement types, rule kinds, comparison operators
 * and channel types. Each is bound to EnumDisplayNameTypeConverter through TypeConverterAttribute.
 * Most members name a resource class and a key through LocalizedDisplayName. Every value is
 * written out, so the numbers stay fixed if members are reordered.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Model;
using InputChannel = ch.AlraBex.Lantaria.Localization.Packages.Common.InputChannel;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
    /// <summary>
    /// All eleven members, 0 to 10, take their display names from the Vm600 DataEntities resource
    /// class, written with its full namespace on each attribute.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum MeasurementType
    {
        /// <summary>
        /// Keys are referenced with nameof, so a renamed or removed resource property becomes a
        /// compile error rather than a failed lookup at run time.
        /// </summary>
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_DynamicData))]
        DynamicData = 0,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_StaticData))]
        StaticData = 1,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_Scalar))]
        Scalar = 2,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_Vector))]
        Vector = 3,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_Phasor))]
        Phasor = 4,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_FrequencyLine))]
        FrequencyLine = 5,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_Cartesian))]
        Cartesian = 6,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_Spectrum))]
        Spectrum = 7,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_Waveform))]
        Waveform = 8,
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_Orbit))]
        Orbit = 9,
        /// <summary>
        /// Rotor = 10 is the highest value, so a member added after it without a number would get
        /// 11.
        /// </summary>
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_Rotor))]
        Rotor = 10
    }

    /// <summary>
    /// Only members 0 to 11 have LocalizedDisplayName attributes; members 12 to 19 have none.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum FilterRuleType
    {
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_MeasurementTagName))]
        MeasurementTagName = 0,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_ChannelTagName))]
        ChannelTagName = 1,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_ProcessingName))]
        ProcessingName = 2,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_BearingName))]
        BearingName = 3,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_MachineName))]
        MachineName = 4,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_MachineTrainName))]
        MachineTrainName = 5,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_PhysicalQuantity))]
        PhysicalQuantity = 6,
        /// <summary>
        /// This member shares its name with the MeasurementType enum above, but it is a separate
        /// value: FilterRuleType.MeasurementType is 7, an integer rule kind, not a type.
        /// </summary>
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_MeasurementType))]
        MeasurementType = 7,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_ChannelType))]
        ChannelType = 8,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_MachineStateActive))]
        MachineStateActive = 9,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_MeasurementValue))]
        MeasurementValue = 10,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterRuleType_MeasurementSeverity))]
        MeasurementSeverity = 11,
        /// <summary>
        /// ChannelProtectionState and the members after it carry no display attribute, so no
        /// resource key is attached to them.
        /// </summary>
        ChannelProtectionState = 12,
        State = 13,
        Collection = 14,
        /// <summary>
        /// Contains, StartsWith, EndsWith and Equal reuse ComparisonOperator names with other
        /// numbers. FilterRuleType.Contains is 15, while ComparisonOperator.Contains is 7, and
        /// (FilterRuleType)7 is MeasurementType. Converting through int therefore does not carry
        /// the meaning across.
        /// </summary>
        Contains = 15,
        StartsWith = 16,
        EndsWith = 17,
        Size = 18,
        /// <summary>
        /// The trailing comma after Equal = 19 is legal C# and changes no value.
        /// </summary>
        Equal = 19,
    }

    /// <summary>
    /// Values 0 to 5 compare equality or order, and every member here has a localized display name.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum ComparisonOperator
    {
        /// <summary>
        /// Equal is 0, so a default ComparisonOperator is Equal.
        /// </summary>
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_Equal))]
        Equal = 0,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_NotEqual))]
        NotEqual = 1,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_Less))]
        Less = 2,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_Greater))]
        Greater = 3,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_LessOrEqual))]
        LessOrEqual = 4,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_GreaterOrEqual))]
        GreaterOrEqual = 5,
        // string operators
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_DoesNotContain))]
        DoesNotContain = 6,
        /// <summary>
        /// DoesNotContain takes 6 and Contains takes 7, so the negated test has the lower number.
        /// </summary>
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_Contains))]
        Contains = 7,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_StartsWith))]
        StartsWith = 8,
        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.ComparisonOperator_EndsWith))]
        EndsWith = 9

    }

    /// <summary>
    /// Channel kinds 0 to 2, whose display names come from the Common InputChannel resources
    /// selected by the alias at the top.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum ChannelType
    {
        [LocalizedDisplayName(typeof(InputChannel), nameof(InputChannel.ChannelType_Dynamic))]
        Dynamic = 0,
        [LocalizedDisplayName(typeof(InputChannel), nameof(InputChannel.ChannelType_Tacho))]
        Tacho = 1,
        [LocalizedDisplayName(typeof(InputChannel), nameof(InputChannel.ChannelType_QuasiStatic))]
        QuasiStatic = 2
    }
}
