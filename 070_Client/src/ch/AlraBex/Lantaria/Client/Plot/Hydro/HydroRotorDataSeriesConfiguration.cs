/*
 * Extends the rotor series configuration with a nominal value. The value is read once at
 * construction through HydroSeriesConfigurationHelper, from the entity's measurement type and
 * processing block.
 */
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class HydroRotorDataSeriesConfiguration : RotorSeriesConfiguration
    {
        public PhysicalValue NominalValue { get; }

        public HydroRotorDataSeriesConfiguration(HydroRotorDataEntity entity)
            : base(entity)
        {
            NominalValue = HydroSeriesConfigurationHelper.GetNominalValue(entity);
        }
    }
}
