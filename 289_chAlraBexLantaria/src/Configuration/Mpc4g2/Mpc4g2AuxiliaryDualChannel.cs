/*
 * Defines a dual channel that adds no state of its own to Mpc4g2DualChannel and only reports its
 * own configuration node type and persistence definition. The static constructor builds that
 * definition from the Mpc4g2 package identifier, an empty property list, a factory that rebuilds
 * an instance from a stored Guid through the internal constructor, and the Mpc4g2DualChannel
 * definition as its base. As a result, every persisted property comes from the base class.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2), "Mpc4g2AuxiliaryDualChannel_Name")]
    public class Mpc4g2AuxiliaryDualChannel : Mpc4g2DualChannel
    {
        public static readonly PersistedElementDefinition<Mpc4g2AuxiliaryDualChannel> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryDualChannel;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Parameterless constructor for new instances; stored instances are rebuilt through the
        /// Guid constructor by the persistence factory.
        /// </summary>
        public Mpc4g2AuxiliaryDualChannel()
        {
        }

        internal Mpc4g2AuxiliaryDualChannel(System.Guid id) : base(id)
        {
        }

        static Mpc4g2AuxiliaryDualChannel()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AuxiliaryDualChannel>(
          Mpc4g2ConfigurationPackageIdentifierProvider.Id,
          new IPropertyDefinition<Mpc4g2AuxiliaryDualChannel>[0],
          id => new Mpc4g2AuxiliaryDualChannel(id),
          Mpc4g2DualChannel.PersistanceDefinition);
        }
    }
}
