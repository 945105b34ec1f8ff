/*
 * Compares the probe orientation maps of two series configurations entry by entry.
 */
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public static class SeriesConfigurationExtensions
    {
        public static bool AreProbeOrientationsEqual(this ISeriesConfiguration configuration, ISeriesConfiguration otherConfiguration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            if (otherConfiguration == null)
            {
                throw new ArgumentNullException(nameof(otherConfiguration));
            }

            // A different entry count means different probe sets, for example a single-point
            // configuration against a two-point one.
            if (configuration.ProbeOrientations.Count != otherConfiguration.ProbeOrientations.Count)
            {
                return false;
            }

            if (configuration.ProbeOrientations == null && otherConfiguration.ProbeOrientations == null)
            {
                return true;
            }
            else
            {
                bool result = true;
                // Every key/value pair of the first map must appear with the same angle in the
                // second, and once one is missing the result stays false. Example: {A:0, B:90}
                // against {A:0, B:180} gives false.
                foreach (var item in configuration.ProbeOrientations)
                {
                    if (result)
                    {
                        var found = otherConfiguration.ProbeOrientations.Contains(item);
                        result = found;
                    }
                }
                return result;
            }
        }
    }
}
