/*
 * Builds the series configuration for orbit data: it normalizes the entity's rotation direction
 * and exposes its machine reference direction. It also checks whether orbit configurations can be
 * shown together, which needs equal probe orientation maps and equal normalized rotation. The
 * extension method reports each kind of mismatch through its own flag, so a caller can tell which
 * one failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class OrbitSeriesConfiguration : SeriesConfigurationBase
    {
        public OrbitSeriesConfiguration(IOrbitDataEntity entity)
            : base(entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            //Rotation direction
            m_rotationDirection = entity.GetRotationDirection();
            MachineReferenceDirection = entity.GetMachineReferenceDirection();
        }

        /// <summary>
        /// Both and NotApplicable are reported as Clockwise, so an entity with Both and one with
        /// Clockwise count as the same rotation.
        /// </summary>
        public override RotationDirection RotationDirection => (m_rotationDirection == RotationDirection.Both || m_rotationDirection == RotationDirection.NotApplicable) ? RotationDirection.Clockwise : m_rotationDirection;
        public string MachineReferenceDirection { get; }

        public bool IsCompatibleWith(OrbitSeriesConfiguration other)
        {
            // Probe orientations are compared first, and rotation is checked only when they match.
            if (this.AreProbeOrientationsEqual(other))
            {
                return RotationDirection.Equals(other.RotationDirection);
            }

            return false;
        }

        public bool IsMachineReferencedirectionSame(OrbitSeriesConfiguration other)
        {
            return string.Equals(MachineReferenceDirection, other.MachineReferenceDirection);
        }
        private readonly RotationDirection m_rotationDirection;

    }

    public static class OrbitSeriesConfigurationExtensions
    {
        public static bool AreCompatible(this IEnumerable<OrbitSeriesConfiguration> configurations, out bool differentRotation, out bool differentProbeLocation)
        {
            differentRotation = false;
            differentProbeLocation = false;

            // Zero or one configuration is always compatible, and both flags stay false.
            if (configurations.Count() <= 1)
            {
                return true;
            }

            var referenceConfiguration = configurations.First();

            // The first configuration is the reference. None of the classes shown override Equals,
            // so the filter skips only that same instance. The rotation and probe checks run
            // independently, so both mismatches can be reported at once.
            differentRotation = !configurations.Where(c => !c.Equals(referenceConfiguration)).All(c => c.RotationDirection.Equals(referenceConfiguration.RotationDirection));
            differentProbeLocation = !configurations.Where(c => !c.Equals(referenceConfiguration)).All(c => c.AreProbeOrientationsEqual(referenceConfiguration));

            return !differentRotation && !differentProbeLocation;
        }
    }
}
