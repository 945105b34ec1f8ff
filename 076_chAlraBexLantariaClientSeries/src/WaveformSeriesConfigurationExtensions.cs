/*
 * Checks whether waveform series configurations are compatible by comparing each one with the
 * first on rotation direction and tacho orientation. Out parameters report which of the two
 * differs.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Series;
public static class WaveformSeriesConfigurationExtensions
{
    public static bool AreCompatible(this IEnumerable<WaveformSeriesConfiguration> configurations, out bool differentRotation, out bool differentTachoLocation)
    {
        differentRotation = false;
        differentTachoLocation = false;

        // An empty or single-item set is compatible, with both flags false.
        if (configurations.Count() <= 1)
        {
            return true;
        }

        var referenceConfiguration = configurations.First();

        differentRotation = !configurations.Where(c => !c.Equals(referenceConfiguration)).All(c => c.RotationDirection.Equals(referenceConfiguration.RotationDirection));

        // With no tacho orientation anywhere the flag stays false, and a mix of set and null
        // orientations counts as different. Example: A with tacho T1 and B without gives
        // differentTachoLocation true and a false result.
        if (configurations.Any(c=>c.TachoOrientation != null))
        {
            if (configurations.Any(c => c.TachoOrientation == null))
            {
                differentTachoLocation = true;
            }
            else
            {
                differentTachoLocation = configurations.Where(c => !c.Equals(referenceConfiguration)).Any(c => !c.TachoOrientation.Equals(referenceConfiguration.TachoOrientation));
            }
        }

        return !differentRotation && !differentTachoLocation;

    }
}
