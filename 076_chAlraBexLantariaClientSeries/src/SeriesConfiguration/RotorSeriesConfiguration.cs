/*
 * Extends a waveform configuration with a pole count and a pole numbering direction, both taken
 * from the rotor entity at construction. The Pole dimension gets a fixed configured range of 1 to
 * the pole count, and every other dimension defers to the base class. Compatibility requires the
 * other configuration to match pole count, rotation direction and numbering direction.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration
{
    public class RotorSeriesConfiguration :
        WaveformSeriesConfiguration,
        ISeriesConfigurationWithPole
    {
        /// <summary>
        /// Set once from the entity; it is also the upper bound of the Pole dimension range.
        /// </summary>
        private readonly int m_poleCount;

        public int PoleCount
        {
            get { return m_poleCount; }
        }

        public RotationDirection PolesNumerotationDirection { get; }

        /// <summary>
        /// Only Clockwise and CounterClockwise are accepted as numbering directions; any other
        /// value throws NotSupportedException before the pole count is read.
        /// </summary>
        public RotorSeriesConfiguration(IRotorDataEntity entity) : base(entity)
        {
            PolesNumerotationDirection = entity.NumerotationDirection;
           
            if(PolesNumerotationDirection != RotationDirection.CounterClockwise && PolesNumerotationDirection != RotationDirection.Clockwise)
                throw new NotSupportedException($"{nameof(entity.NumerotationDirection)} is not a valid value");

            m_poleCount = entity.PoleCount;
        }

        /// <summary>
        /// For the Pole dimension, the range runs from 1 to the pole count; for example, 8 poles
        /// give the range 1 to 8.
        /// </summary>
        public override float GetMaxConfigValue(SeriesDimensionType dimensionType)
        {
            if (dimensionType.Equals(SeriesDimensionType.Pole))
                return m_poleCount;

            return base.GetMaxConfigValue(dimensionType);
        }

        public override float GetMinConfigValue(SeriesDimensionType dimensionType)
        {
            if (dimensionType.Equals(SeriesDimensionType.Pole))
                return 1;

            return base.GetMinConfigValue(dimensionType);
        }

        /// <summary>
        /// The Pole dimension always reports a configured min/max; every other dimension asks the
        /// base class.
        /// </summary>
        public override bool HasConfigMinMaxValue(SeriesDimensionType dimensionType)
        {
            return dimensionType.Equals(SeriesDimensionType.Pole) ? true : base.HasConfigMinMaxValue(dimensionType);
        }

        /// <summary>
        /// A configuration that does not implement ISeriesConfigurationWithPole is never
        /// compatible. This check replaces the base comparison and does not call it.
        /// </summary>
        public override bool IsCompatibleWith(WaveformSeriesConfiguration other)
        {
            var polyseriesconfig = other as ISeriesConfigurationWithPole;
            return polyseriesconfig != null
                && polyseriesconfig.PoleCount == PoleCount
                && other.RotationDirection == RotationDirection
                && polyseriesconfig.PolesNumerotationDirection == PolesNumerotationDirection;
        }
    }
}
