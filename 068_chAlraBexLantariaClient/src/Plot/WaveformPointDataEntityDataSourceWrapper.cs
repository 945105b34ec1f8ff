/*
 * Wraps a waveform point data entity so plots can read its sampling mode, which comes from the
 * point's parent waveform entity. The factory reports rank 10, above the base factory's 0, so the
 * selector prefers it for matching entities. It matches an entity that is a waveform point itself
 * or that holds one as a sub-entity. GetInstance resolves the point the same way before building
 * the wrapper.
 */
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// The <see cref="IDataSourceWrapper"/> for an <see cref="IWaveformPointDataEntity"/>.
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IWaveformPointDataEntity" />
    internal class WaveformPointDataEntityDataSourceWrapper : DataEntityDataSourceWrapper,
                                                            IWaveformPointDataEntityDataSourceWrapper,
                                                            ISeriesDocumentModelDataSourceWrapper
    {
        /// <summary>
        /// Always the resolved waveform point, never the container it may have been taken from.
        /// </summary>
        private readonly IWaveformPointDataEntity                                         m_dataEntity;

        /// <summary>
        /// Gets the <see cref="SamplingMode"/>.
        /// </summary>
        [PublicAPI]
        public SamplingMode SamplingMode => m_dataEntity.ParentWaveformDataEntity.Sampling.Mode;

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformPointDataEntityDataSourceWrapper"/> class.
        /// </summary>
        /// <param name="dataEntity">The <see cref="IWaveformPointDataEntity"/>.</param>
        public WaveformPointDataEntityDataSourceWrapper(IWaveformPointDataEntity dataEntity)
			: base(dataEntity)
        {
            m_dataEntity = dataEntity;
        }
    }    
    
    /// <summary>
    /// The <see cref="IDataSourceWrapperFactory"/> for an  <see cref="IWaveformPointDataEntity"/>.
    /// </summary>
    internal class WaveformPointDataEntityWrapperFactory : DataEntityWrapperFactory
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
            // Accepts a direct waveform point, or any entity whose WaveformPointDataEntity
            // sub-entity lookup returns non-null. GetInstance repeats this resolution, so the two
            // checks must stay in step.
            return dataEntity is IWaveformPointDataEntity ||
	               dataEntity.GetSubDataEntity<IWaveformPointDataEntity>(DataEntitySubIdProvider
		               .WaveformPointDataEntity) != null;
        }

        /// <summary>
        /// <see cref="IDataSourceWrapperFactory"/>
        /// </summary>
        public override DataEntityDataSourceWrapper GetInstance(IDataEntity dataEntity)
        {
	        // A direct waveform point wins; the sub-entity lookup runs only otherwise.
	        if (!(dataEntity is IWaveformPointDataEntity waveformPointDataEntity))
	        {
		        waveformPointDataEntity =
			        dataEntity.GetSubDataEntity<IWaveformPointDataEntity>(DataEntitySubIdProvider
				        .WaveformPointDataEntity);
	        }

	        // Reached when the entity is neither a point nor holds one, for example if GetInstance
	        // is called without IsApplicable returning true first.
	        if (waveformPointDataEntity == null)
	        {
		        throw new System.ArgumentException(Properties.Resources.InvalidSubDataEntity);
	        }

            // The base wrapper receives the point entity, not the original container.
            return new WaveformPointDataEntityDataSourceWrapper(waveformPointDataEntity);
        }

        #endregion
    }
}
