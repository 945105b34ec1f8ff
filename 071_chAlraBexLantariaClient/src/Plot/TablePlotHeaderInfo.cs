/*
 * Supplies the column-header text for one measurement dimension. FormatTitle is the measurement
 * name alone for scalar measurements, because they have one dimension. Otherwise " - " and the
 * dimension type's system name are appended, so measurement "M" with dimension type "D" gives "M -
 * D".
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Represents the information of a column header.
    /// </summary>
    public class TablePlotHeaderInfo : IPlotInfo
    {
        public string MeasurementName => m_measurements.MeasurementName;
        public string DimensionTypeSystemName => m_measurementDimension.SeriesDimension.DimensionType.SystemName;
        /// <summary>
        /// ShortName is turned into text with ToString, unlike the system name, which is already a
        /// string.
        /// </summary>
        public string DimensionTypeShortName => m_measurementDimension.SeriesDimension.DimensionType.ShortName.ToString();
        public bool IsScalar => m_measurements is ScalarSingleDataPlotMeasurements;

        public string FormatTitle
        {
            get
            {
                if (m_measurements is ScalarSingleDataPlotMeasurements)
                    return MeasurementName;

                return MeasurementName + " - " + DimensionTypeSystemName;
            }
        }

        public TablePlotHeaderInfo(SingleDataPlotMeasurements singleDataPlotMeasurements,
            SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension)
        {
            m_measurements = singleDataPlotMeasurements;
            m_measurementDimension = singleDataPlotMeasurementDimension;
        }

        private readonly SingleDataPlotMeasurements m_measurements;
        private readonly SingleDataPlotMeasurementDimension m_measurementDimension;
    }
}
