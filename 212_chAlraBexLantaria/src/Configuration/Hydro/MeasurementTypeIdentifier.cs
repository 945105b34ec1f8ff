/*
 * Wraps the id of a measurement type in a read-only value that can be passed to the hydro data
 * entity constructors.
 */
using System;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class MeasurementTypeIdentifier
    {
        public Guid MeasurementTypeId { get;  }

        public MeasurementTypeIdentifier(Guid measurementTypeId)
        {
            MeasurementTypeId = measurementTypeId;
        }
    }
}
