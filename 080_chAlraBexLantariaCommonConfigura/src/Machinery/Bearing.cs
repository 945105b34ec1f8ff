/*
 * Bearing is a described machine component that adds one integer, Number, kept in the inherited
 * value store under the key "Number". Its persistence definition, named "Bearing", maps Number
 * through the property (the trailing true flag is passed on to ObjectDefinition), rebuilds
 * instances through the Guid constructor, and chains to the DescribedMachineComponent definition
 * for the inherited fields. Each constructor only forwards to its base counterpart.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>   Bearing instance. </summary>
    public class Bearing : DescribedMachineComponent
    {
        /// <summary>   Persistence definition. </summary>
        public static readonly Lantaria.Persistance.Definitions.PersistedElementDefinition<Bearing> PersistanceDefinition =
            new Lantaria.Persistance.Definitions.PersistedElementDefinition<Bearing>(
                "Bearing",
                new Lantaria.Persistance.Definitions.ObjectDefinition<Bearing, int>(
                    "Number",
                    (n => n.Number),
                    (n, v) => { n.Number = v; },
                    true),
                (id => new Bearing(id)),
                parentDefinition: DescribedMachineComponent.PersistanceDefinition);

        /// <inheritdoc />
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>   Number. </summary>
        /// <value> The number. </value>
        public int Number
        {
            // The getter and setter must use the same key, "Number", or reads would not see
            // written values.
            get { return GetValue<int>("Number"); }
            set { SetValue(value, "Number"); }
        }

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.Bearing;

        /// <inheritdoc />
        public Bearing(Common.Configuration.MachineComponents.MachineComponentDescriptor descriptor) : base(descriptor) { }

        /// <inheritdoc />
        public Bearing(Guid id) : base(id) { }

        /// <inheritdoc />
        public Bearing() { }
    }
}
