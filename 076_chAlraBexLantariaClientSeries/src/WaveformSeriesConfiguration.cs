/*
 * Builds a waveform series configuration that keeps the base values unchanged; two are compatible
 * when tacho orientation and rotation direction match.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class WaveformSeriesConfiguration : SeriesConfigurationBase
    {
        public WaveformSeriesConfiguration(IDataEntity entity)
            : base(entity)
        {

        }

        public virtual bool IsCompatibleWith(WaveformSeriesConfiguration other)
        {
            // Rotation is the base value and is not normalized, so Both and Clockwise do not match
            // here.
            return other.TachoOrientation == TachoOrientation && other.RotationDirection == RotationDirection;
        }
    }
}
