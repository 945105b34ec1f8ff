using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    /// <summary>
    /// Implementation of the <see cref="IAnalysisParametersAccess"/> interface.
    /// </summary>
    internal class HdfAnalysisParametersAccess : IAnalysisParametersAccess
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HdfAnalysisParametersAccess"/> class.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        public HdfAnalysisParametersAccess(HdfDataRepository dataRepository)
        {
            // Passes the repository's analysis parameters access in. The wrapper below takes its
            // reader and writer from it.
            ReaderWriter = new HdfAnalysisParametersReaderWriter(dataRepository.AnalysisParametersAccess);
        }

        /// <summary>
        /// Gets the reader writer for configurations.
        /// </summary>
        /// <value>The reader writer.</value>
        public IAnalysisParametersReaderWriter ReaderWriter { get; }
    }

    /// <summary>
    /// A thin pass-through to the repository's analysis parameter reader and writer. It adds no
    /// caching or checks.
    /// </summary>
    internal class HdfAnalysisParametersReaderWriter : IAnalysisParametersReaderWriter
    {
        private readonly IHdfAnalysisParametersReader m_analysisParametersReader;
        private readonly IHdfAnalysisParametersWriter m_analysisParametersWriter;

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfAnalysisParametersReaderWriter"/> class.
        /// </summary>
        /// <param name="analysisParametersAccess">The <see cref="IHdfAnalysisParametersAccess"/>.</param>
        public HdfAnalysisParametersReaderWriter(IHdfAnalysisParametersAccess analysisParametersAccess)
        {
            // The reader and writer are each obtained once, here, and reused for every call on
            // this instance.
            m_analysisParametersReader = analysisParametersAccess.GetReader();
            m_analysisParametersWriter = analysisParametersAccess.GetWriter();
        }

        /// <summary>
        /// Tries to read all informations from the defined analysis configuration.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="configurationNodeId">The configuration node identifier.</param>
        /// <param name="definitionId">The definition identifier.</param>
        /// <param name="analysisParameterItem">The analysis parameterization.</param>
        /// <returns><c>true</c> if item exists; otherwise, <c>false</c>.</returns>
        public bool TryRead(AnalysisParameterType type, Guid configurationNodeId, Guid definitionId, out IAnalysisParameterItem analysisParameterItem)
        {
            // The out value and the result come straight from the repository reader.
            return m_analysisParametersReader.TryRead(type, configurationNodeId, definitionId, out analysisParameterItem);
        }

        /// <summary>
        /// Writes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Change type of the update.</returns>
        public LantariaItemNotificationType Write(IAnalysisParameterItem item)
        {
            // The notification type is whatever the repository writer reports for this write.
            return m_analysisParametersWriter.Write(item);
        }

        /// <summary>
        /// Deletes the specified item from storage.
        /// </summary>
        /// <param name="item">The item to delete.</param>
        public void Delete(IAnalysisParameterItem item)
        {
            // Deletion goes straight to the repository writer with no existence check here.
            m_analysisParametersWriter.Delete(item);
        }
    }
}
