using JetBrains.Annotations;

using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using PhysicalQuantity = ch.AlraBex.Lantaria.PhysicalQuantity;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// The <see cref="IDataSourceWrapper"/> for an <see cref="IVectorDataEntity"/>.
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IVectorDataEntity" />
    internal class VectorDataEntityDataSourceWrapper : DataEntityDataSourceWrapper, IVectorDataEntityDataSourceWrapper,
                                                     ISeriesDocumentModelDataSourceWrapper
    {
        /// <summary>
        /// Kept as the vector type so the phase quantity can be read without casting the base
        /// entity each time.
        /// </summary>
        private readonly IVectorDataEntity                                                 m_vectorDataEntity;
        
        /// <summary>
        /// Gets the amplitude <see cref="PhysicalQuantity"/>.
        /// </summary>
        [PublicAPI]
        public PhysicalQuantity AmplitudePhysicalQuantity => m_vectorDataEntity.PhysicalQuantity;
        
        /// <summary>
        /// Gets the phase <see cref="PhysicalQuantity"/>
        /// </summary>
        [PublicAPI]
        public PhysicalQuantity PhasePhysicalQuantity => m_vectorDataEntity.PhasePhysicalQuantity;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="VectorDataEntityDataSourceWrapper"/> class.
        /// </summary>
        /// <param name="dataEntity">The <see cref="IVectorDataEntity"/>.</param>
        public VectorDataEntityDataSourceWrapper(IVectorDataEntity dataEntity)
			: base(dataEntity)
        {
            // Stored alongside the base so amplitude and phase getters can reach the
            // vector-specific members.
            m_vectorDataEntity = dataEntity;
        }
    }

    /// <summary>
    /// The <see cref="IDataSourceWrapperFactory"/> for an  <see cref="IVectorDataEntity"/>.
    /// </summary>
    internal class VectorDataEntityWrapperFactory : DataEntityWrapperFactory
    {
        /// <summary>
        /// <see cref="IDataSourceWrapperFactory"/>
        /// </summary>
        public override int Rank => 10;           

        #region IDataSourceWrapperFactory Members

        /// <summary>
        /// <see cref="IDataSourceWrapperFactory"/>
        /// </summary>
        public override bool IsApplicable(IDataEntity dataEntity)
        {
            // Rank 10 beats the default factory's 0, so vector entities get this wrapper instead
            // of the generic one.
            return dataEntity is IVectorDataEntity;
        }

        /// <summary>
        /// <see cref="IDataSourceWrapperFactory"/>
        /// </summary>
        public override DataEntityDataSourceWrapper GetInstance(IDataEntity dataEntity)
        {
            return new VectorDataEntityDataSourceWrapper((IVectorDataEntity)dataEntity);
        }

        #endregion
    }
}
