/*
 * Rebuilds the error messages for shaft centerline plot series: the given series or, when it is
 * null, every series in the model, each treated as an IStaticDataSeries. It clears the stored
 * entries, then adds no-data and filtered-data messages, and missing-speed messages when the X
 * dimension is rotation speed. When a baseline mode other than Off is active and supported,
 * baseline series with data get unit-group checks or baseline-definition and
 * deviation-compatibility checks.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public class ShaftCenterlinePlotModelErrorManager : PlotModelErrorManager
  {
    /// <summary>
    /// Typed reference to the model passed to the base constructor, used here for its series list
    /// and XDimensionType.
    /// </summary>
    private readonly ShaftCenterlinePlotModel m_model;

    internal ShaftCenterlinePlotModelErrorManager(ShaftCenterlinePlotModel model)
      : base(model)
    {
      m_model = model;
    }

    protected override void UpdateErrorList(ISeries series)
    {
      ClearSeriesInfo(series);

      // Both casts throw InvalidCastException for a series that is not an IStaticDataSeries.
      var staticDataSeries = (series == null) ? m_model.Series.Cast<IStaticDataSeries>().ToArray() : new[] { (IStaticDataSeries)series };

      // Handling first level errors that concern all the input files
      CheckAndAddNoDataError(staticDataSeries);

      // Handle "Filtered data" error
      CheckAndAddFilteredDataError(staticDataSeries);

      if (Equals(m_model.XDimensionType, SeriesDimensionType.RotationSpeed))
      {
        CheckAndAddNoRotationSpeedError(staticDataSeries);
      }

      // Baseline check
      if (BaselinePlotModel != null && BaselinePlotModel.BaselineMode != BaselineMode.Off && BaselinePlotModel.SupportsBaseline && staticDataSeries.Any())
      {
        var baselineSeriesList =
          staticDataSeries.OfType<IBaselineSeries>().Where(s => s.HasData).ToList();
        if (baselineSeriesList.Count > 0)
        {
          switch (BaselinePlotModel.BaselineMode)
          {

            case BaselineMode.Off:
              break;

            case BaselineMode.Overlaid:
              // Check that baseline units group is the same than with DataEntity
              baselineSeriesList.Where(s => s.IsBaselineDefined && !s.AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual())
                                .ForEach(s =>
                                  {
                                    AddError(s, Properties.Resources.ErrorManager_BaselineAndMeasuredDataUnitsGroupNotCompatible);
                                  });

              break;

            case BaselineMode.Deviation:
              // Check that baselines are defined
              baselineSeriesList.Where(s => !s.IsBaselineDefined)
                                .ForEach(s =>
                                  {
                                    AddError(s, Properties.Resources.ErrorManager_NoBaselineDefinedToDisplayDeviation);
                                  });

              // Check that the sampling mode is compatible for deviation
              baselineSeriesList.Where(s => s.IsBaselineDefined && !s.IsBaselineDeviationAvailable(SamplingMode.FixedFrequency))
                                .ForEach(s =>
                                {
                                AddError(s, Properties.Resources.ErrorManager_BaselineAndMeasuredDataNotCompatible);
                                  });
              break;

            default:
              // Any BaselineMode value not handled above throws here.
              throw new System.NotSupportedException();

          }
        }
      }

    }

  }
}
