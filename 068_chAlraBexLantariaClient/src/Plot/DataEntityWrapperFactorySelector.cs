using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Strategy pattern to create a correct <see cref="DataEntityDataSourceWrapper"/>.
    /// </summary>
    internal static class DataEntityWrapperFactorySelector
    {        
        private static readonly List<DataEntityWrapperFactory> m_factories;

		[UsedImplicitly]
        static DataEntityWrapperFactorySelector()
        {
            // Registration order does not decide the choice; Rank does.
            m_factories = new List<DataEntityWrapperFactory>();
            RegisterFactory(new VectorDataEntityWrapperFactory());
            // The default factory with rank 0 is the fallback that keeps GetFactory from returning
            // null.
            RegisterFactory(new DataEntityWrapperFactory());
            RegisterFactory(new WaveformPointDataEntityWrapperFactory());            
        }

        /// <summary>
        /// Registers the specified <see cref="DataEntityWrapperFactory"/> factory.
        /// </summary>
        /// <remarks>
        /// Do not use internally because of possible static construction dependency problems
        /// </remarks>
        [PublicAPI]
        public static void RegisterFactory(DataEntityWrapperFactory factory)
        {
            // The list is not locked, so registering while another thread selects a factory is not
            // guarded.
            m_factories.Add(factory);
        }

        /// <summary>
        /// Gets the suitable <see cref="DataEntityWrapperFactory"/> for the given <see cref="IDataEntity"/>.
        /// </summary>
        /// <param name="dataEntity">The <see cref="IDataEntity"/>.</param>
        /// <returns>A suitable <see cref="DataEntityWrapperFactory"/>.</returns>
        [NotNull]
        public static DataEntityWrapperFactory GetFactory(IDataEntity dataEntity)
        {
            // Among applicable factories the highest rank wins; on equal rank the earlier
            // registration wins, because OrderByDescending is a stable sort. An entity that is
            // both vector and waveform point gets the vector factory, registered first.
            return m_factories.Where(f => f.IsApplicable(dataEntity)).OrderByDescending(f => f.Rank).FirstOrDefault();
        }
    }
}
