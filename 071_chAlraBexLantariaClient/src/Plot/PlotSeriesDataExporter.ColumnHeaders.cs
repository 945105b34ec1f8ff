using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract partial class PlotSeriesDataExporter
    {
        protected virtual string GetSeriesFullName(PlotModel plotModel, ISeries series)
        {
            return plotModel.HierarchicalNameManager.GetNameWithFullPath(series.HierarchicalNamedNode);
        }

        protected virtual string ComputeColumnHeader(ISeries series, string seriesFullName, ISeriesDimension dimension, TimestampTimeZone timestampTimeZone)
        {
            if (dimension is ISeriesDimensionFloat floatDimension)
            {
                string unitText = floatDimension.Unit == null ? string.Empty : $" [{floatDimension.Unit.Symbol}]";
                string rectifierText = floatDimension.Rectifier == null ? string.Empty : $" {floatDimension.Rectifier.Abbreviation}";
                return $"{seriesFullName} {dimension.DimensionType.Name}{unitText}{rectifierText}";
            }

            return $"{seriesFullName} {dimension.DimensionType.Name} ({timestampTimeZone})";
        }
    }
}
