/*
 * Checks a dual-shaft relative processing block. The input channel of the block returned by the
 * property getter must have a sensor orientation at least a configured angle away from that of the
 * other block. This must hold both directly and after turning one orientation by 180 degrees.
 * IsValid picks the other of the X and Y blocks and calls GetShorterAngleDifference twice, once
 * plainly and once with a -180 degree offset. It then compares both results with the minimum,
 * which is fixed at construction and also passed to the result message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation
{

    /// <summary>
    /// Validates that the angle of the link in req. has the configured relative distance to the angle of the property in specification.
    /// </summary>
    public class DualShaftAngleValidator : ConfigurationValidatorBase<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranProcessingBlock>
    {
        /// <summary>
        /// Degrees in one turn, used to wrap a shifted angle back to non-negative and to fold
        /// differences above 180 degrees.
        /// </summary>
        private const Single FULL_ROTATION_IN_DEGREE = 360.0f;

        /// <summary>
        /// Smallest allowed difference; each of the two computed differences is compared with it,
        /// and its serialized form becomes the message argument.
        /// </summary>
        private readonly AngleValue m_minimumDistance;

        /// <summary>
        /// Gets the default result message id of this validator, that is DmsValidationResultMessageProvider.InsuffiscientAngleBetweenTwoInputChannel.
        /// </summary>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.InsuffiscientAngleBetweenTwoInputChannel; }
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="minimumDistance">The minimum signed distance.</param>
        public DualShaftAngleValidator(AngleValue minimumDistance)
        {
            m_minimumDistance = minimumDistance;
        }

        /// <summary>
        /// Returns true if the distance in angle between the sensor orientation of the input channel is bigger than the configured criterion. 
        /// </summary>
        public override Boolean IsValid(DmsXtranDualShaftRelativeProcessingBlock validable, Func<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranProcessingBlock> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var referencingProcessingBlock = propertyGetter(validable);
            // The other block is whichever of X and Y is not the one returned by the getter; if
            // the getter returns neither, X is taken as the other block.
            var otherProcessingBlock = validable.XProcessingBlock == referencingProcessingBlock ? validable.YProcessingBlock : validable.XProcessingBlock;
            // A pair with either block or either input channel missing passes, so this rule only
            // fails when both sensor orientations are present.
            if (validable.XProcessingBlock == null || validable.YProcessingBlock == null || validable.XProcessingBlock.InputChannel == null || validable.YProcessingBlock.InputChannel == null)
                return true;

            var otherSensorOrientation = otherProcessingBlock.InputChannel.SensorOrientation;
            var sensorOrientation = referencingProcessingBlock.InputChannel.SensorOrientation;
            var shorterDifference = GetShorterAngleDifference(otherSensorOrientation, sensorOrientation);
            // The second check shifts the referencing orientation by -180 degrees, so nearly
            // opposite orientations also fail. With a 30 degree minimum, 0 and 170 give 170
            // directly but only 10 after the shift, so the block is invalid.
            var shorterDifferenceWithOffset = GetShorterAngleDifference(otherSensorOrientation, sensorOrientation, new AngleValue(-180, SystemUnitsProvider.Units.Degree, AngleConvention.ReferenceConvention));            
            // Both the direct difference and the shifted difference must reach the minimum for the
            // block to be valid.
            return shorterDifference >= m_minimumDistance && shorterDifferenceWithOffset >= m_minimumDistance;
        }

        /// <summary>
        /// Add the specific arguments of this validator.
        /// </summary>
        protected override IEnumerable<Object> GetSpecificMessageArguments(DmsXtranDualShaftRelativeProcessingBlock validable, Func<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranProcessingBlock> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {

            // The minimum distance, as its serialized string, is the only validator-specific
            // argument for the result message.
            return new string[]{m_minimumDistance.ToSerializedString()};
        }

        private AngleValue GetShorterAngleDifference(AngleValue otherSensorOrientation, AngleValue sensorOrientation, AngleValue offset = null)
        {
            // Both orientations are converted to the reference convention and to degrees before
            // any arithmetic, so values given in other units or conventions are compared on the
            // same scale.
            Single first = sensorOrientation.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree).Value;
            Single second = otherSensorOrientation.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree).Value;
            if (offset != null)
            {
                // The offset is reduced modulo 360 and added to the referencing orientation, then
                // full turns are added until the value is not negative. For 90 with -180 this
                // gives -90, then 270.
                first += offset.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree).Value % FULL_ROTATION_IN_DEGREE;
                for (; first < 0; first += FULL_ROTATION_IN_DEGREE);
            }
            // The absolute difference is folded so the result is the shorter way round, between 0
            // and 180. For example, 0 against 270 gives 270, folded to |270 - 360| = 90.
            Single shorterDifference = Math.Abs(second - first);
            for (; shorterDifference < 0; shorterDifference += FULL_ROTATION_IN_DEGREE);
            if (shorterDifference > 180)
                shorterDifference = Math.Abs(shorterDifference - FULL_ROTATION_IN_DEGREE);
            // The difference is returned as an angle in degrees in the reference convention, so it
            // can be compared directly with the minimum distance.
            return new AngleValue(shorterDifference, SystemUnitsProvider.Units.Degree, AngleConvention.ReferenceConvention);
        }
    }
}
