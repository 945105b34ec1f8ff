/*
 * Specialises the VMax static entity as a scalar entity. It supplies its own configuration node
 * type and a persistence definition that chains to the VMax static definition. It has one
 * amplitude component and a true-peak scaled peak-peak rectifier. Because the base class computes
 * its default minimum display value from MeasuredDataRectifier, the rectifier override here feeds
 * into that value.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using DataEntities = ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities;
using TimeDomainRectifier = ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.VMaxScalarDataEntity_Name))]
    public class Mpc4g2VMaxScalarDataEntity : Mpc4g2VMaxStaticDataEntity, IMpc4g2ScalarDataEntity
    {
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2VMaxScalarDataEntity;

        /// <summary>
        /// The property list is empty, so all persisted properties come from the VMax static
        /// definition passed last. The factory lambda calls the public Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2VMaxScalarDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2VMaxScalarDataEntity>(
                EmbeddedStrings.GetString(30658),
                new IPropertyDefinition<Mpc4g2VMaxScalarDataEntity>[]
                {
                    // No specific properties defined for Mpc4g2VMaxScalarDataEntity
                },
                id => new Mpc4g2VMaxScalarDataEntity(id),
                Mpc4g2VMaxStaticDataEntity.PersistanceDefinition);

        public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents 
        { 
            get 
            { 
                // A new array is built on each read; amplitude is the only component, so consumers
                // iterating components see exactly one.
                return new[] 
                {
                    AmplitudeScalarComponent
                };
            }
        }

        public override DataType DataType => global::ch.AlraBex.Lantaria.Common.Configuration.DataType.Scalar;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// This overrides the inherited rectifier. DefaultMinFullDisplayValue in the base reads it
        /// through virtual dispatch.
        /// </summary>
        public override Rectifier MeasuredDataRectifier => TimeDomainRectifier.TruePeak.ScaledPeakPeak;

        public Mpc4g2VMaxScalarDataEntity() 
        {
        }

        public Mpc4g2VMaxScalarDataEntity(Guid id)
            : base(id)
        {
        }
    }
}
