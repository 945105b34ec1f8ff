/*
 * Kinds of series dimension descriptor: float, DateTime or state.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public enum SeriesDimensionDescriptorType
    {
        SeriesDimensionFloatDescriptor,

        SeriesDimensionDateTimeDescriptor,

        SeriesDimensionStateDescriptor
    }
}
