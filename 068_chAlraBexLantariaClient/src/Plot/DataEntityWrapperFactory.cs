using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Creates <see cref="DataEntityDataSourceWrapper"/> instances; the default implementation is applicable to every <see cref="IDataEntity"/>.
    /// </summary>
    internal class DataEntityWrapperFactory
    {
        /// <summary>
        /// Gets the rank.
        /// </summary>
        /// <value>
        /// The rank.
        /// </value>
        public virtual int Rank => 0;

        /// <summary>
        /// Determines whether a <see cref="DataEntityDataSourceWrapper"/> is applicable on the given parameter.
        /// </summary>
        public virtual bool IsApplicable(IDataEntity dataEntity)
        {
            // The default accepts every entity, so a factory is always found as long as this one
            // is registered.
            return true;
        }

        /// <summary>
        /// Gets an instance of the <see cref="DataEntityDataSourceWrapper"/> corresponding to the given parameter.
        /// </summary>
        public virtual DataEntityDataSourceWrapper GetInstance(IDataEntity dataEntity)
        {
            // Generic wrapper with no vector or waveform point specifics.
            return new DataEntityDataSourceWrapper(dataEntity);
        }
    }
}
