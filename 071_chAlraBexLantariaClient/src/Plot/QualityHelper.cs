/*
 * Reads the data quality of static series at one chosen instant for display in a plot. The instant
 * depends on the control model's data-setting mode. It is either the last point of the series, or
 * the point at the end of the control's global time range, converted to UTC.
 * GetSeriesQualitiesForDataSettingMode reports that point's quality as a per-quality count map.
 * GetGlobalQualityErrorsForDataSettingMode gathers the quality error texts at that point across
 * all static series of the model. An unsupported mode throws NotSupportedException once there is
 * data to inspect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class QualityHelper
    {
        /// <returns>
        /// Counts how many points of each quality source exist till the end of the series. The count of all the qualities will be lower or equal to one.
        /// </returns>
        public static Dictionary<LantariaQuality, int> GetSeriesQualitiesForDataSettingMode(IDataSeries series,
                                                                                       ISeriesControl seriesControl)
        {
            // Only static series can be read by point index, so any other series type is rejected
            // with NotSupportedException.
            IStaticDataSeries staticSeries = series as IStaticDataSeries;
            if (staticSeries == null)
            {
                throw new NotSupportedException();
            }

            // Every quality starts at zero, so callers can look up any quality without a missing
            // key. At most one entry is later set to 1: if the chosen point has quality Q, the map
            // holds Q=1 and 0 everywhere else.
            Dictionary<LantariaQuality, int> result = Enum.GetValues(typeof(LantariaQuality))
                                                     .Cast<LantariaQuality>()
                                                     .ToDictionary(quality => quality, quality => 0);

            // An empty series has no point to read, so the all-zero map is returned before the
            // mode is checked.
            if (staticSeries.PointCount == 0)
            {
                return result;
            }

            switch (seriesControl.Model.DataSettingMode)
            {
                case DataSettingMode.LastValue:
                    {
                        // PointCount is at least 1 here, so this index is valid.
                        int pointIndex = staticSeries.PointCount - 1;
                        // Get the quality of the last value
                        LantariaQuality globalQuality = staticSeries.GetQuality(pointIndex);
                        result[globalQuality] = 1;

                        break;
                    }

                case DataSettingMode.SpecificValue:
                    {
                        // An absent or invalid time range, or an end time that GetIndex reports as
                        // out of range, leaves the map all zero.
                        TimeRange yDateTime = seriesControl.GlobalTimeRange;

                        if (yDateTime != null && yDateTime.IsValidOrEmpty)
                        {
                            // The range's upper bound is the inspected instant; it is converted to
                            // UTC before being matched against the series time dimension.
                            DateTime endDateTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(yDateTime
                                                                                                                         .Max);

                            ISeriesDimensionDateTime timeDimension = staticSeries[SeriesDimensionType.Time] as ISeriesDimensionDateTime;

                            double index;
                            // The index comes back as a double and is passed to GetQuality as it
                            // is.
                            if (staticSeries.GetIndex(
                                                      new CursorDataPointValues(timeDimension, endDateTime),
                                                      out index) != IndexMode.OutOfRange)
                            {
                                // Get the quality for end date time
                                LantariaQuality globalQuality = staticSeries.GetQuality(index);
                                result[globalQuality] = 1;
                            }
                        }
                        break;
                    }

                default:
                    {
                        throw new NotSupportedException("This mode is not supported : " + seriesControl.Model.DataSettingMode);
                    }
            }

            return result;
        }

        public static IEnumerable<String> GetGlobalQualityErrorsForDataSettingMode(ISeriesControl seriesControl)
        {
            // Only static series take part, and others in the model are skipped. With none, an
            // empty array is returned before the mode is examined, so an unsupported mode does not
            // throw in that case.
            IEnumerable<IStaticDataSeries> staticSeries = seriesControl.Model
                                                                       .Series
                                                                       .OfType
                                                                       <IStaticDataSeries>();

            if (!staticSeries.Any())
            {
                return new string[] { };
            }

            List<String> qualityErrors = new List<string>();

            switch (seriesControl.Model.DataSettingMode)
            {
                case DataSettingMode.LastValue:
                    {
                        foreach (var series in staticSeries)
                        {
                            // Each read is bracketed by BeginReadOperation and EndReadOperation.
                            // The end sits in finally, so the series is released even when reading
                            // the errors throws.
                            series.BeginReadOperation();
                            try
                            {
                                int pointIndex = series.PointCount - 1;
                                // A series without points gives index -1 and contributes nothing.
                                if (pointIndex >= 0)
                                {
                                    qualityErrors.AddRange(series.GetQualityErrors(pointIndex));
                                }
                            }
                            finally
                            {
                                series.EndReadOperation();
                            }
                        }
                        break;
                    }

                case DataSettingMode.SpecificValue:
                    {
                        TimeRange yDateTime = seriesControl.GlobalTimeRange;

                        if (yDateTime != null && yDateTime.IsValidOrEmpty)
                        {
                            // The end instant is converted once and shared by every series, so all
                            // series are inspected at the same moment.
                            DateTime endDateTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(yDateTime.Max);

                            foreach (var series in staticSeries)
                            {
                                series.BeginReadOperation();
                                try
                                {
                                    ISeriesDimensionDateTime timeDimension = series[SeriesDimensionType.Time] as ISeriesDimensionDateTime;

                                    double index;
                                    if (series.GetIndex(
                                                        new CursorDataPointValues(timeDimension, endDateTime),
                                                        out index) != IndexMode.OutOfRange)
                                    {
                                        // Get the quality errors for end date time
                                        qualityErrors.AddRange(series.GetQualityErrors(index));
                                    }
                                }
                                finally
                                {
                                    series.EndReadOperation();
                                }
                            }
                        }
                        break;
                    }

                default:
                    {
                        throw new NotSupportedException("This mode is not supported : " + seriesControl.Model.DataSettingMode);
                    }
            }

            // Identical error texts reported by several series are merged into one entry.
            return qualityErrors.Distinct();
        }
    }
}
