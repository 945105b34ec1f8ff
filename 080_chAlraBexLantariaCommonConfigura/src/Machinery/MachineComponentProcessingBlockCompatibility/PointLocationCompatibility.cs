using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility
{
    /// <summary>
    /// Represents a machine component and a collection of <see cref="MachineComponentPointLocationDescriptor"/>.
    /// </summary>
    public class PointLocationCompatibility
    {
        /// <summary>
        /// Gets the machine component.
        /// </summary>
        /// <value>
        /// The machine component.
        /// </value>
        public MachineComponentDescriptor MachineComponent { get; }
        
        /// <summary>
        /// Gets the point locations.
        /// </summary>
        /// <value>
        /// The point locations.
        /// </value>
        public IEnumerable<MachineComponentPointLocationDescriptor> PointLocations { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointLocationCompatibility"/> class.
        /// </summary>
        /// <param name="machineComponent">The machine component.</param>
        /// <param name="pointLocations">The point locations.</param>
        /// <exception cref="InvalidOperationException">When the machine component point location doesn't not contains at least one of the given <see cref="MachineComponentPointLocationDescriptor"/></exception>
        public PointLocationCompatibility(MachineComponentDescriptor machineComponent, IEnumerable<MachineComponentPointLocationDescriptor> pointLocations = null)
        {
            // Use default value
            pointLocations ??= [MachineComponentPointLocationProvider.NoSpecificLocation];

            // A null argument becomes a one-element list holding NoSpecificLocation, so that
            // location must be among the component's processing locations or a call without
            // locations throws. A null component fails here with a NullReferenceException before
            // anything is assigned.
            if (!machineComponent.ProcessingLocations.ContainsAll(pointLocations))
            {
                throw new InvalidOperationException(SR.XMSCOMMONCONFIGURATION_InvalidPointLocationPoint);
            }

            MachineComponent = machineComponent;
            // The sequence is stored as passed, so a lazy sequence is enumerated again by every
            // later reader of PointLocations.
            PointLocations = pointLocations;
        }
    }
}
