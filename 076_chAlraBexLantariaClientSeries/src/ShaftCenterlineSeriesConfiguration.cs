/*
 * Builds the series configuration for shaft centerline data. It adds bearing clearance and machine
 * reference direction to the base values and normalizes the rotation direction. The extension
 * methods check rotation compatibility and bearing clearance compatibility separately, so a caller
 * can decide each one on its own.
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
    public class ShaftCenterlineSeriesConfiguration : SeriesConfigurationBase
    {
        public ShaftCenterlineSeriesConfiguration(IShaftCenterlineDataEntity entity) :
            base(entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            BearingClearance = entity.BearingClearance;

            //Rotation direction
            m_rotationDirection = entity.GetRotationDirection();
            MachineReferenceDirection = entity.GetMachineReferenceDirection();
        }

        public PhysicalValue BearingClearance { get; }

        /// <summary>
        /// A clearance of zero counts as not defined, the same as null.
        /// </summary>
        public bool IsBearingClearanceDefined => BearingClearance != null && !BearingClearance.Value.Equals(0);

        /// <summary>
        /// Both and NotApplicable are reported as Clockwise.
        /// </summary>
        public override RotationDirection RotationDirection => (m_rotationDirection == RotationDirection.Both || m_rotationDirection == RotationDirection.NotApplicable) ? RotationDirection.Clockwise : m_rotationDirection;

        public string MachineReferenceDirection { get; }

        public bool IsCompatibleWith(ShaftCenterlineSeriesConfiguration other)
        {
            // Only rotation is compared here; probe orientations are not checked, unlike in the
            // orbit configuration.
            return RotationDirection.Equals(other.RotationDirection);
        }

        public bool IsMachineReferencedirectionSame(ShaftCenterlineSeriesConfiguration other)
        {
            return string.Equals(MachineReferenceDirection, other.MachineReferenceDirection);
        }

        public bool IsBearingClearanceCircleCompatible(ShaftCenterlineSeriesConfiguration other)
        {
            // Both clearances must be defined and equal, so an undefined clearance on either side
            // fails.
            return IsBearingClearanceDefined && other.IsBearingClearanceDefined && other.BearingClearance.Equals(BearingClearance);
        }

        private readonly RotationDirection m_rotationDirection;

    }

    public static class ShaftCenterlineSeriesConfigurationExtensions
    {
        public static bool AreAllBearingClearancesCompatible(this IEnumerable<ShaftCenterlineSeriesConfiguration> configurations)
        {
            // The first configuration with a defined clearance becomes the reference; if none has
            // one, there is nothing to compare.
            var referenceConfiguration = configurations.FirstOrDefault(c => c.IsBearingClearanceDefined);

            if (referenceConfiguration == null)
            {
                return true;
            }

            // The reference is checked against itself and passes, but any configuration without a
            // defined clearance fails. Example: clearances [none, 5, 5] pick the second as
            // reference and return false because of the first.
            return configurations.All(c => c.IsBearingClearanceCircleCompatible(referenceConfiguration));
        }

        public static bool AreCompatible(this IEnumerable<ShaftCenterlineSeriesConfiguration> configurations, out bool differentRotation)
        {

            differentRotation = false;

            // Zero or one configuration is always compatible, and differentRotation stays false.
            if (configurations.Count() <= 1)
            {
                return true;
            }

            var referenceConfiguration = configurations.First();

            // Rotation is the only criterion, so any failure is reported as a rotation difference.
            if (configurations.Where(c => !c.Equals(referenceConfiguration)).All(c => c.IsCompatibleWith(referenceConfiguration)))
            {
                return true;
            }
            else
            {
                differentRotation = true;
                return false;
            }
        }
    }
}
