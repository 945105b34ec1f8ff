/*
 * Measurement type keyed by a Guid with a display name. The name must be non-null at construction,
 * but both properties stay settable afterwards. No equality is overridden, so instances compare by
 * reference.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public class MeasurementTypeIdentifier
    {
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Unic identifier of a measurement typed
        /// </summary>
        public Guid Identifier
        {
            get;
            set;
        }

        public MeasurementTypeIdentifier(string name, Guid identifier)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Identifier = identifier;
        }
    }
}
