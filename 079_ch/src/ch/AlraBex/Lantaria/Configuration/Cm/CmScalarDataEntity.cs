/*
 * Abstract base for CM scalar configuration entities, which reports DataType.Scalar. It persists
 * as element "CmScalar" with no properties of its own. Its definition is chained to
 * CmStaticDataEntity's definition, so only inherited properties are stored. ElementDefinition
 * returns that static definition for every subclass instance that does not override it.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Represents a CM scalar data entity.
    /// </summary>
    public abstract class CmScalarDataEntity : CmStaticDataEntity, IScalarDataEntity
    {
        #region Fields & Consts

        /// <summary>
        /// Set once by the static constructor, which runs before any member of the class is used.
        /// </summary>
        public static readonly PersistedElementDefinition<CmScalarDataEntity> PersistanceDefinition;

        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return CmScalarDataEntity.PersistanceDefinition;
            }
        }

        public override DataType DataType
        {
            get
            {
                return DataType.Scalar;
            }
        }

        #endregion

        #region Constructors

        protected CmScalarDataEntity()
        {
        }

        protected CmScalarDataEntity(Guid id) : base(id)
        {
        }

        #endregion

        #region Static constructor

        static CmScalarDataEntity()
        {
            // There is an empty property list and no creation delegate because the class is
            // abstract. The parent definition supplies all persisted properties.
            CmScalarDataEntity.PersistanceDefinition = new PersistedElementDefinition<CmScalarDataEntity>("CmScalar", new IPropertyDefinition<CmScalarDataEntity>[] { }, CmStaticDataEntity.PersistanceDefinition, null);
        }
        #endregion
    }
}
