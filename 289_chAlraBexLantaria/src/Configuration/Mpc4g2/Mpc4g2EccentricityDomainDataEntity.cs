/*
 * An eccentricity data entity that adds one persisted setting, the calculation method, to the
 * scalar domain data entity it derives from. The value is held under the key "CalculationMethod",
 * and the static persistence definition maps the same name through getter and setter lambdas. The
 * chosen method also decides whether decay-time validation rules apply.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), "EccentricityDataEntity_Name")]
    public class Mpc4g2EccentricityDomainDataEntity : Mpc4g2ScalarDomainDataEntity
    {
        public static readonly PersistedElementDefinition<Mpc4g2EccentricityDomainDataEntity>
            PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get { return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2EccentricityDataEntity; }
        }

        protected override bool AreDecayTimeValidationRulesApplicable
        {
            // Only the Continuous method enables decay-time validation; every other method turns
            // these rules off.
            get { return CalculationMethod == Mpc4g2EccentricityCalculationMethod.Continuous; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "CalculationMethod")]
        public Mpc4g2EccentricityCalculationMethod CalculationMethod
        {
            // The key must match the name used in the persistence definition below, or the value
            // would no longer be saved and loaded with the entity.
            get { return GetValue<Mpc4g2EccentricityCalculationMethod>("CalculationMethod"); }
            set { SetValue(value, "CalculationMethod"); }
        }

        /// <summary>
        /// The public constructor builds a new entity from domain parameters; the id-based one is
        /// the constructor the persistence factory calls.
        /// </summary>
        public Mpc4g2EccentricityDomainDataEntity(IDomainParameters domainParameters) : base(domainParameters)
        {
        }

        internal Mpc4g2EccentricityDomainDataEntity(Guid id)
            : base(id)
        {
        }

        static Mpc4g2EccentricityDomainDataEntity()
        {
            const string xmlTag = "EccentricityDataEntity";

            // Persists CalculationMethod under the tag "EccentricityDataEntity" and chains to the
            // scalar domain definition, so inherited properties are stored too.
            PersistanceDefinition =
                new PersistedElementDefinition<Mpc4g2EccentricityDomainDataEntity>(xmlTag,
                    new IPropertyDefinition<Mpc4g2EccentricityDomainDataEntity>[]
                    {
                        new ObjectDefinition<Mpc4g2EccentricityDomainDataEntity, Mpc4g2EccentricityCalculationMethod>
                            ("CalculationMethod",
                                entity => entity.CalculationMethod,
                                (entity, calculationMethod) => entity.CalculationMethod = calculationMethod, true)
                    },
                    id => new Mpc4g2EccentricityDomainDataEntity(id), Mpc4g2ScalarDomainDataEntity.PersistanceDefinition, null);
        }
    }
}
