/*
 * Adds pole information to a waveform series configuration. Pole count, pole numbering direction
 * and a nominal value are read from the entity's processing block when it is a
 * HydroProcessingBlockBase. The pole count then bounds the pole dimension for plot configuration.
 * Together with both directions, it decides whether two waveform configurations are compatible.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class HydroWaveformSeriesConfiguration : WaveformSeriesConfiguration, ISeriesConfigurationWithPole
    {
        /// <summary>
        /// Stays 2 when the processing block is not a HydroProcessingBlockBase; in that case
        /// NominalValue is null and PolesNumerotationDirection keeps its type's default value.
        /// </summary>
        private readonly int _poleCount = 2;

        public HydroWaveformSeriesConfiguration(HydroWaveformDataEntity entity)
            : base(entity)
        {
            var hydroProcessingBlock = entity.ProcessingBlock as HydroProcessingBlockBase;
            if (hydroProcessingBlock != null)
            {
                _poleCount = hydroProcessingBlock.PoleCount;
                NominalValue = HydroSeriesConfigurationHelper.GetNominalValue(entity);
                PolesNumerotationDirection = hydroProcessingBlock.NumerotationDirection;

                // Any numbering direction other than clockwise or counterclockwise aborts
                // construction with NotSupportedException.
                if (PolesNumerotationDirection != Common.Configuration.RotationDirection.Clockwise &&
                    PolesNumerotationDirection != Common.Configuration.RotationDirection.CounterClockwise)
                {
                    throw new NotSupportedException(Strings.PolesNumerotationDirectionNotSupported);
                }
            }
        }

        public int PoleCount
        {
            get { return _poleCount; }
        }

        public Common.Configuration.RotationDirection PolesNumerotationDirection { get; }
        public PhysicalValue NominalValue { get; }

        #region WaveformSeriesConfiguration Members

        /// <summary>
        /// For example, a processing block with 40 poles gives a pole dimension from 1, set in
        /// GetMinConfigValue, to 40.
        /// </summary>
        public override float GetMaxConfigValue(SeriesDimensionType dimensionType)
        {
            if (dimensionType.Equals(SeriesDimensionType.Pole))
            {
                return _poleCount;
            }

            return base.GetMaxConfigValue(dimensionType);
        }

        public override float GetMinConfigValue(SeriesDimensionType dimensionType)
        {
            if (dimensionType.Equals(SeriesDimensionType.Pole))
            {
                return 1;
            }

            return base.GetMinConfigValue(dimensionType);
        }

        public override bool HasConfigMinMaxValue(SeriesDimensionType dimensionType)
        {
            return Equals(dimensionType, SeriesDimensionType.Pole) || base.HasConfigMinMaxValue(dimensionType);
        }

        public override bool IsCompatibleWith(WaveformSeriesConfiguration other)
        {
            // The other configuration must expose poles, so a plain waveform configuration is
            // never compatible, even when its rotation direction matches.
            var backupStandardSeriesConfiguration = other as ISeriesConfigurationWithPole;

            return
                backupStandardSeriesConfiguration != null &&
                backupStandardSeriesConfiguration.PoleCount == PoleCount &&
                other.RotationDirection == RotationDirection &&
                backupStandardSeriesConfiguration.PolesNumerotationDirection == PolesNumerotationDirection;
        }

        #endregion
    }
}
