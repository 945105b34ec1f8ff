/*
 * Link kinds between data entities; ExtractionSource is 0, so None is 2 and not the default.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public enum DataEntityLink
{
    ExtractionSource,
    ExtractionResult,
    None,
    Corresponding,
    Critical,
    AnyAlarm,
    AssociateConfigurationEntities,
    WaveformSourceEntity,
    MaximumChildEntity,
    /// <summary>
    /// The explicit 9 equals the implicit next value after MaximumChildEntity = 8.
    /// </summary>
    SameNode = 9
}
