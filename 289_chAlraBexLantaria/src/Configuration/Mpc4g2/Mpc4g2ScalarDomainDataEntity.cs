/*
 * Scalar data entity defined by domain parameters, with a single amplitude component whose
 * dimension also serves as the primary one. New entities are built from IDomainParameters, while
 * persisted ones are rebuilt from their id.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Packages = ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	[LocalizedDisplayName(typeof(Packages.Vm600.DataEntities), "ScalarDataEntity_Name")]
	public class Mpc4g2ScalarDomainDataEntity : Mpc4g2StaticDomainDataEntity, IMpc4g2ScalarDataEntity, IScalarDataEntity, IStaticDataEntity, IDataEntity
	{
		public static readonly PersistedElementDefinition<Mpc4g2ScalarDomainDataEntity> PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ScalarDataEntity;

		/// <summary>
		/// Follows the amplitude component, so the primary dimension changes whenever that
		/// component's dimension does.
		/// </summary>
		protected override ScalarComponentDimension PrimaryScalarComponentDimension => AmplitudeScalarComponent.Dimension;

		public override DataType DataType => DataType.Scalar;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new Mpc4g2ScalarComponent[1] { AmplitudeScalarComponent };


		

        public Mpc4g2ScalarDomainDataEntity(IDomainParameters domainParameters)
            : base(domainParameters)
        {
        }

        /// <summary>
        /// Called by the persistence factory; it passes only the id to the base and takes no domain
        /// parameters.
        /// </summary>
        internal Mpc4g2ScalarDomainDataEntity(Guid id)
            : base(id)
        {
        }
        

		
        static Mpc4g2ScalarDomainDataEntity()
        {
            // Stored as "ScalarDomain" with no properties of its own, relying on the static domain
            // entity definition for the rest.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2ScalarDomainDataEntity>("ScalarDomain", new IPropertyDefinition<Mpc4g2ScalarDomainDataEntity>[0], (Guid id) => new Mpc4g2ScalarDomainDataEntity(id), Mpc4g2StaticDomainDataEntity.PersistanceDefinition);
        }
    }
}
