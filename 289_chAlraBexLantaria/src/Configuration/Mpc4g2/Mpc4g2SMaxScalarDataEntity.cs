/*
 * Defines the concrete scalar S-max data entity on top of the abstract S-max static entity. It
 * fixes the data type to scalar, exposes a single amplitude component and measures with the scaled
 * peak-to-peak true-peak rectifier. It plugs into persistence through a chained element
 * definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), "SMaxScalarDataEntity_Name")]
    public class Mpc4g2SMaxScalarDataEntity : Mpc4g2SMaxStaticDataEntity, IMpc4g2ScalarDataEntity
    {
        #region Static fields

        /// <summary>
        /// Declares no properties of its own and chains to the parent definition so inherited
        /// properties are still persisted; the factory lambda recreates a loaded entity with its
        /// stored id.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SMaxScalarDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SMaxScalarDataEntity>(EmbeddedStrings.GetString(28525), new IPropertyDefinition<Mpc4g2SMaxScalarDataEntity>[]
                {
                }, 
                id => new Mpc4g2SMaxScalarDataEntity(id), Mpc4g2SMaxStaticDataEntity.PersistanceDefinition);

        #endregion
        
        #region Protected properties

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SMaxScalarDataEntity;

        /// <summary>
        /// Builds a new one-element array on every read, holding only the inherited amplitude
        /// component.
        /// </summary>
        public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent };

        #endregion

        #region Overriden properties

        public override DataType DataType => DataType.Scalar;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        /// <summary>
        /// The base class passes this rectifier into the protection's minimum full-display
        /// calculation, so changing it changes the default lower display limit too.
        /// </summary>
        public override Rectifier MeasuredDataRectifier => SystemRectifierProvider.TimeDomain.TruePeak.ScaledPeakPeak;

        #endregion

        #region Constructors

        /// <summary>
        /// Used for newly created entities; the base constructor supplies the default name.
        /// </summary>
        public Mpc4g2SMaxScalarDataEntity()
        {
        }

        /// <summary>
        /// Used when an existing entity is recreated with its persisted id.
        /// </summary>
        public Mpc4g2SMaxScalarDataEntity(Guid id) : base(id)
        {
        }

        #endregion
    }
}
