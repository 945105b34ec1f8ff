/*
 * Describes a device input/output as a device plus an optional input/output identifier, and
 * defines how it is persisted and compared. A static persistence definition maps the two
 * properties through getters and private setters and builds empty instances through the
 * parameterless constructor. Equality always requires the same device Id, and treats a missing
 * input/output identifier on either side as matching any identifier. Because of that, the hash
 * code is computed from the device Id alone, so instances that compare equal always land in the
 * same hash bucket.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
    public class DeviceInputOutputIdentifier : IDefinedObject, IDefinitionCapableObject, IEquatable<DeviceInputOutputIdentifier>
    {
        /// <summary>
        /// The factory lambda is how the persistence layer creates an empty instance, using the
        /// private constructor, before it fills in Device and InputOutputIdentifier through the
        /// setter lambdas.
        /// </summary>
        public static readonly PersistedElementDefinition<DeviceInputOutputIdentifier> PersistanceDefinition = new(
            "VM600.DeviceInputOutputIdentifier",
            new IPropertyDefinition<DeviceInputOutputIdentifier>[]
            {
                new ObjectDefinition<DeviceInputOutputIdentifier, IDevice>(
                    "Device",
                    deviceInputOutput => deviceInputOutput.Device,
                    (deviceInputOutput, device) => deviceInputOutput.Device = device,
                    false),
                new ObjectDefinition<DeviceInputOutputIdentifier, InputOutputIdentifier>(
                    nameof(InputOutputIdentifier),
                    deviceInputOutput => deviceInputOutput.InputOutputIdentifier,
                    (deviceInputOutput, inputOutputIdentifier) => deviceInputOutput.InputOutputIdentifier = inputOutputIdentifier,
                    true)
            },
            () => new DeviceInputOutputIdentifier(),
            null,
            null);

        public IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public IDevice Device { get; private set; }
        public InputOutputIdentifier InputOutputIdentifier { get; private set; }

        /// <summary>
        /// The input/output identifier may be left null, and a null identifier then matches any
        /// identifier in Equals.
        /// </summary>
        public DeviceInputOutputIdentifier(IDevice device, InputOutputIdentifier inputOutputIdentifier = null)
        {
            this.InputOutputIdentifier = inputOutputIdentifier;

            this.Device = device;
        }

        private DeviceInputOutputIdentifier()
        {
        }

        /// <summary>
        /// The device check uses object.Equals on the Ids, so two null devices count as equal. For
        /// example, (device d1, identifier X) equals (d1, null), but it does not equal (d1, Y) when
        /// X and Y have different Ids.
        /// </summary>
        public bool Equals(DeviceInputOutputIdentifier other)
        {
            if (other == null)
                return false;

            // No == operator is declared on this class, so this is a reference comparison.
            if (this == other)
                return true;

            return Equals(this.Device?.Id, other.Device?.Id) && (this.InputOutputIdentifier == null || other.InputOutputIdentifier == null || Equals(this.InputOutputIdentifier, other.InputOutputIdentifier));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals((DeviceInputOutputIdentifier)obj);
        }

        /// <summary>
        /// InputOutputIdentifier is left out on purpose, because Equals can treat instances with
        /// different identifiers as equal. The unchecked block lets the multiplication by 397 wrap
        /// around instead of throwing on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (Device != null ? Device.Id.GetHashCode() : 0) * 397;
            }
        }
    }
}
