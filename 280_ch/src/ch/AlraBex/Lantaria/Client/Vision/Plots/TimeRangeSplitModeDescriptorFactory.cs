using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;

namespace ch.AlraBex.Lantaria.Client.Vision.Plots
{
    internal partial class TimeRangeSplitModeDescriptorFactory<ConcreteType>
    {
        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, TimeRangeModel timeRangeModel)
        {
            if (timeRangeModel == null || !(seriesDocumentModel is ConcreteType concreteModel))
            {
                return false;
            }

            return Equals(GetReferenceDimensionType(concreteModel), SeriesDimensionType.Time);
        }
    }
}
