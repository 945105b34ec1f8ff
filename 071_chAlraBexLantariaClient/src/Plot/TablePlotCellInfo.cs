/*
 * Supplies the display data for one table cell from one measurement set and one of its dimensions.
 * The data is the current reading as invariant-culture text, a severity background color, and the
 * dimension's quantity, unit and rectifier names or symbols. Both objects are stored by the
 * constructor, and each property reads them again on every access, so results follow later changes
 * to those objects. The value is chosen by combining the dimension's MeasurementDataType with the
 * measurement's concrete subtype.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;

    using ch.AlraBex.Lantaria.Client.Series;

    /// <summary>
    /// Represents the information of a column cell.
    /// </summary>
    public class TablePlotCellInfo : IPlotInfo
    {
        public string MeasurementName => m_measurements.MeasurementName;
        public string DimensionTypeShortName => m_measurementDimension.SeriesDimension.DimensionType.SystemName;
        public bool IsScalar => m_measurements is ScalarSingleDataPlotMeasurements;

        /// <summary>
        /// Takes the reading that matches the dimension's data type by testing the measurement's
        /// concrete subtype. A combination not handled below leaves value at 0, so a Phase cell on
        /// a scalar measurement returns "0", not an empty string.
        /// </summary>
        public string Value
        {
            get
            {
                // Without data the cell is blank whatever the data type, so no subtype test runs.
                if (!m_measurements.HasData)
                    return string.Empty;

                var value = 0f;
                switch (m_measurementDimension.MeasurementDataType)
                {
                    // Information dimensions carry no numeric reading, so they stay blank even
                    // when data exists.
                    case MeasurementDataType.MeasurementInformation:
                        return string.Empty;
                    case MeasurementDataType.Amplitude:
                        if (m_measurements is ScalarSingleDataPlotMeasurements scalarSingleDataPlotMeasurements)
                            value = scalarSingleDataPlotMeasurements.AmplitudeValue;
                        else if (m_measurements is VectorSingleDataPlotMeasurements vectorSingleDataPlotMeasurements)
                            value = vectorSingleDataPlotMeasurements.AmplitudeValue;
                        else if (m_measurements is PhasorSingleDataPlotMeasurements phasorSingleDataPlotMeasurements)
                            value = phasorSingleDataPlotMeasurements.AmplitudeValue;
                        break;
                    case MeasurementDataType.Phase:
                        if (m_measurements is VectorSingleDataPlotMeasurements vectorSingleDataPlotMeasurements2)
                            value = vectorSingleDataPlotMeasurements2.PhaseValue;
                        else if (m_measurements is PhasorSingleDataPlotMeasurements phasorSingleDataPlotMeasurements2)
                            value = phasorSingleDataPlotMeasurements2.PhaseValue;
                        break;
                    case MeasurementDataType.Frequency:
                        if (m_measurements is PhasorSingleDataPlotMeasurements phasorSingleDataPlotMeasurements3)
                            value = phasorSingleDataPlotMeasurements3.FrequencyValue;
                        break;
                    case MeasurementDataType.HorizontalGap:
                        if (m_measurements is ShaftCenterlineSingleDataPlotMeasurements shaftCenterlineSingleDataPlotMeasurements)
                            value = shaftCenterlineSingleDataPlotMeasurements.HorizontalGapValue;
                        break;
                    case MeasurementDataType.VerticalGap:
                        if (m_measurements is ShaftCenterlineSingleDataPlotMeasurements shaftCenterlineSingleDataPlotMeasurements2)
                            value = shaftCenterlineSingleDataPlotMeasurements2.VerticalGapValue;
                        break;
                }

                // Invariant culture keeps a dot as decimal separator, so 3.5f gives "3.5" even
                // under a comma-decimal user culture.
                return value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public Color SeverityColor
        {
            get
            {
                var severity = m_measurements.SeverityLevel;
                // Severities are compared by Value; an unknown severity gives Transparent so the
                // cell gets no highlight.
                return severity.Value != SeverityLevel.Unknown.Value ? severity.GetLightColor() : Color.Transparent;
            }
        }

        /// <summary>
        /// This getter and the unit and rectifier getters below return an empty string when the
        /// dimension has no such object, instead of dereferencing null.
        /// </summary>
        public string Quantity
        {
            get
            {
                var dimension = m_measurementDimension.SeriesDimension;
                return dimension.PhysicalQuantity != null ? dimension.PhysicalQuantity.SystemName : string.Empty;
            }
        }

        public string Unit
        {
            get
            {
                var dimension = m_measurementDimension.SeriesDimension;
                return dimension.Unit != null ? dimension.Unit.SystemName : string.Empty;
            }
        }

        public string UnitSymbol
        {
            get
            {
                var dimension = m_measurementDimension.SeriesDimension;
                return dimension.Unit != null ? dimension.Unit.Symbol : string.Empty;
            }
        }

        public string Rectifier
        {
            get
            {
                var dimension = m_measurementDimension.SeriesDimension;
                return dimension.Rectifier != null ? dimension.Rectifier.SystemName : string.Empty;
            }
        }

        public string RectifierAbbreviation
        {
            get
            {
                var dimension = m_measurementDimension.SeriesDimension;
                return dimension.Rectifier != null ? dimension.Rectifier.Abbreviation : string.Empty;
            }
        }

        /// <summary>
        /// Only Float and DateTime map to a CLR type; any other values type throws
        /// ArgumentOutOfRangeException on each read.
        /// </summary>
        public Type ValueType => m_measurementDimension.SeriesDimension.ValuesType switch
        {
            SeriesDimensionValuesType.Float => typeof(float),
            SeriesDimensionValuesType.DateTime => typeof(DateTime),
            _ => throw new ArgumentOutOfRangeException(),
        };

        /// <summary>
        /// Neither argument is checked, and every property dereferences one of them, so both must
        /// be non-null.
        /// </summary>
        public TablePlotCellInfo(SingleDataPlotMeasurements singleDataPlotMeasurements, SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension)
        {
            m_measurements = singleDataPlotMeasurements;
            m_measurementDimension = singleDataPlotMeasurementDimension;
        }

        private readonly SingleDataPlotMeasurements m_measurements;
        private readonly SingleDataPlotMeasurementDimension m_measurementDimension;
    }
}
