/*
 * Builds the series configuration for vector data, caching the probe orientation, tacho position
 * and normalized rotation direction at construction. It decides whether configurations are
 * compatible. When the origin is not at the probe location, only rotation must match. When it is,
 * probe orientations and tacho positions must match as well, and the extension method reports each
 * mismatch through its own flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class VectorSeriesConfiguration : SeriesConfigurationBase
    {
        public VectorSeriesConfiguration(IVectorDataEntity entity)
            : base(entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            //Probe orientation
            m_probeOrientation = ProbeOrientations.Values.FirstOrDefault();
            m_tachoOrientation = entity.GetTachoPosition();
            //Rotation direction
            m_rotationDirection = entity.GetRotationDirection();
        }

        private readonly RotationDirection m_rotationDirection;
        /// <summary>
        /// This is taken from the map the base constructor already filled, so it holds the first
        /// probe orientation, or the default when there is none.
        /// </summary>
        private readonly AngleValue m_probeOrientation;
        private readonly AngleValue m_tachoOrientation;

        /// <summary>
        /// Both and NotApplicable are reported as Clockwise.
        /// </summary>
        public override RotationDirection RotationDirection => (m_rotationDirection == RotationDirection.Both || m_rotationDirection == RotationDirection.NotApplicable) ? RotationDirection.Clockwise : m_rotationDirection;

        public override AngleValue ProbeOrientation => m_probeOrientation;

        public override AngleValue TachoOrientation => m_tachoOrientation;

        public bool IsCompatibleWith(VectorSeriesConfiguration other, bool originAtProbeLocation)
        {
            bool rotationOk = RotationDirection.Equals(other.RotationDirection);
            if (!originAtProbeLocation) return rotationOk;

            // When origin is at probeLocation, then also probe and tacho orientations have to be the same, otherwise ignorable. 
            bool probeOrientationOK = ((ProbeOrientation == null && other.ProbeOrientation == null) || this.AreProbeOrientationsEqual(other));
            // Two null tacho orientations count as equal, while one null and one set count as
            // different.
            bool tachoPositionOk = ((TachoOrientation == null && other.TachoOrientation == null) || (TachoOrientation != null && other.TachoOrientation != null && TachoOrientation.Equals(other.TachoOrientation)));

            return (rotationOk && probeOrientationOK && tachoPositionOk);
        }
    }

    public static class VectorSeriesConfigurationExtensions
    {
        public static bool AreCompatible(this IEnumerable<VectorSeriesConfiguration> configurations, bool originAtProbeLocation, out bool differentRotation, out bool differentTachoLocation, out bool differentProbeLocation)
        {
            differentRotation = false;
            differentTachoLocation = false;
            differentProbeLocation = false;

            // Zero or one configuration is always compatible, and all flags stay false.
            if (configurations.Count() <= 1)
            {
                return true;
            }

            var referenceConfiguration = configurations.First();

            // The reference configuration itself is skipped, so only the others are compared with
            // it.
            differentRotation = !configurations.Where(c => !c.Equals(referenceConfiguration)).All(c => c.RotationDirection.Equals(referenceConfiguration.RotationDirection));

            // When the origin is not at the probe location, the tacho and probe flags stay false.
            if (!originAtProbeLocation) return !differentRotation;

            // The tacho check is skipped if no configuration has a tacho position, and if only
            // some have one, that alone marks a difference. Example: tachos [90, null] differ,
            // while [null, null] and [90, 90] do not.
            if (!configurations.All(c => c.TachoOrientation == null))
            {
                if (configurations.Any(c => c.TachoOrientation == null))
                {
                    differentTachoLocation = true;
                }
                else
                {
                    differentTachoLocation =
                        configurations.Where(c => !c.Equals(referenceConfiguration)).Any(c => !c.TachoOrientation.Equals(referenceConfiguration.TachoOrientation));
                }
            }
            // The probe orientation map of every other configuration must equal the reference's
            // map.
            differentProbeLocation = !configurations.Where(c => !c.Equals(referenceConfiguration)).All(c => c.AreProbeOrientationsEqual(referenceConfiguration));

            return !differentRotation && !differentProbeLocation && !differentTachoLocation;
        }
    }
}
