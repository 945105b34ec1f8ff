using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Defines the members of an owner of a <see cref="IXmxStaticDataEntity"/>.
    /// </summary>
    public interface IXmxStaticDataEntityOwner : IXmxDataEntityOwner
    {
        #region Properties

        /// <summary>
        /// Static entities held by this owner.
        /// </summary>
        IEnumerable<IXmxStaticDataEntity> XmxStaticDataEntities { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Picks the default unit quantity for one scalar component dimension, for the given entity
        /// of this owner.
        /// </summary>
        PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity);

        /// <summary>
        /// Returns all the connected <see cref="IDataEntity"/> object.
        /// </summary>
        /// <param name="link"><see cref="DataEntityLink"/> to find.</param>
        /// <param name="entities">Output list of <see cref="IDataEntity"/> objects.</param>
        void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity;

        #endregion Methods
    }
}
