/*
 * Describes a scalar measurement entity with only the amplitude component, giving one device
 * output and the scalar data type. Its primary dimension follows whatever dimension the amplitude
 * component carries, so the physical quantity chosen for the entity changes along with it.
 * Persistence adds no properties of its own and rebuilds instances through the Guid constructor.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.ScalarDataEntity_Name))]
    public class XmxScalarDomainDataEntity : XmxStaticDomainDataEntity, IXmxScalarDataEntity
    {
		#region Persistance

		public static readonly PersistedElementDefinition<XmxScalarDomainDataEntity> PersistanceDefinition;

		#endregion

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxScalarDataEntity;

		/// <summary>
		/// Gets the primary scalar component dimension, used to define which physical quantity should be used for this entity.
		/// </summary>
		protected override ScalarComponentDimension PrimaryScalarComponentDimension => AmplitudeScalarComponent.Dimension;

        /// <summary>
        /// One output for the single amplitude component.
        /// </summary>
        public override int DeviceOutputCount => 1;

        public override DataType DataType => DataType.Scalar;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Builds a new one-element array on every call.
        /// </summary>
        public override IEnumerable<XmxScalarComponent> ScalarComponents => new[]{AmplitudeScalarComponent};

        /// <summary>
        /// Creates no extra components here, unlike the phasor entity.
        /// </summary>
        public XmxScalarDomainDataEntity(IDomainParameters domainParameters)
            : base(domainParameters)
        {
        }

        /// <summary>
        /// Reached through the persistence factory in the static constructor.
        /// </summary>
        internal XmxScalarDomainDataEntity(Guid id)
            : base(id)
        {

        }

		static XmxScalarDomainDataEntity()
		{
			const string persistanceDefinitionName = nameof(XmxScalarDomainDataEntity);

			// Empty because everything persisted comes from the base definition.
			IPropertyDefinition<XmxScalarDomainDataEntity>[] properties = {
			};


			PersistanceDefinition = new PersistedElementDefinition<XmxScalarDomainDataEntity>(
				persistanceDefinitionName,
				properties,
				id => new XmxScalarDomainDataEntity(id),
				XmxStaticDomainDataEntity.PersistanceDefinition
			);

		}
    }
}
