using System;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Extensions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>
    /// Point location under a described machine component; its name always comes from its
    /// descriptor.
    /// </summary>
    public class MachineComponentPointLocation : MachineryConfigurationNode
    {
        public static readonly PersistedElementDefinition<MachineComponentPointLocation> PersistanceDefinition;

        static MachineComponentPointLocation()
        {
            // The trailing names are extra element names this definition also answers to, so
            // stored data under those names still maps to this type.
            PersistanceDefinition = new PersistedElementDefinition<MachineComponentPointLocation>(
                "machineComponentPointLocation",
                new[]
                {
                    new ObjectDefinition<MachineComponentPointLocation, MachineComponentPointLocationDescriptor>("descriptor", n => n.Descriptor, (n, v) => n.Descriptor = v, false)
                },
                id => new MachineComponentPointLocation(id),
                MachineryConfigurationNode.PersistanceDefinition,
                new[]
                {
                    "machinery",
                    "legacyName2",
                    "legacyName3"
                });
        }

        /// <summary>
        /// Dereferences Descriptor without a check, so a location built through the parameterless
        /// or id constructor throws here until a descriptor is set.
        /// </summary>
        public override string Name
        {
            get
            {
                // Descriptor will never be null, because descriptors are
                // handled automatically and will never be unknown in the
                // context of a machine component point location object.
                return Descriptor.Name;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets and sets the descriptor of the machine component point location.
        /// </summary>
        public MachineComponentPointLocationDescriptor Descriptor
        {
            get { return GetValue<MachineComponentPointLocationDescriptor>("Descriptor"); }
            set { SetValue(value, "Descriptor"); }
        }

        /// <summary>
        /// Null when the parent is missing or is not a DescribedMachineComponent.
        /// </summary>
        public DescribedMachineComponent MachineComponent
        {
            get { return Parent as DescribedMachineComponent; }
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return ConfigurationNodeTypeProvider.MachineComponentPointLocation;
            }
        }

        public MachineComponentPointLocation(MachineComponentPointLocationDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        public MachineComponentPointLocation()
        {
        }

        public MachineComponentPointLocation(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Takes the direction from the owning component; a location with no such parent reports
        /// NotApplicable rather than Unknown.
        /// </summary>
        public override RotationDirection GetMachineryRotationDirection()
        {
            if (MachineComponent != null)
            {
                return MachineComponent.GetMachineryRotationDirection();
            }

            return RotationDirection.NotApplicable;
        }
    }
}
