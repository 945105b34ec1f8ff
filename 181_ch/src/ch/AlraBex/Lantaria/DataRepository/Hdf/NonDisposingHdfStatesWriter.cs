/*
 * Wraps an HdfStatesWriter and passes each insert, update, delete, states-file creation, mapping
 * and leftover call straight to it, while its own Dispose does nothing. A consumer holding it as
 * an IHdfStatesWriter can dispose it freely, and the underlying writer stays open for its other
 * users.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    internal class NonDisposingHdfStatesWriter : IHdfStatesWriter
    {
        private readonly HdfStatesWriter m_baseWriter;

        public NonDisposingHdfStatesWriter(HdfStatesWriter baseWriter)
        {
            // Stored as given; a null baseWriter shows up only when a forwarding method is called.
            m_baseWriter = baseWriter;
        }

        public void Insert(ILantariaStateItem stateItem)
        {
            m_baseWriter.Insert(stateItem);
        }

        public void Update(ILantariaStateItem stateItem)
        {
            m_baseWriter.Update(stateItem);
        }

        public void Delete(ILantariaStateItem stateItem)
        {
            m_baseWriter.Delete(stateItem);
        }

        public HdStatesFileWriter CreateStatesFile(string statesGroupName, Guid configurationNodeId, int revision)
        {
            return m_baseWriter.CreateStatesFile(statesGroupName, configurationNodeId, revision);
        }

        public void SetMappingInformation(HdStatesFileWriter fileWriter, Guid entityId, int entityRevision, DateTime timeStampBegin, DateTime timeStampEnd)
        {
            m_baseWriter.SetMappingInformation(fileWriter, entityId, entityRevision, timeStampBegin, timeStampEnd);
        }

        public void UpdateLeftovers(DateTime timestamp)
        {
            m_baseWriter.UpdateLeftovers(timestamp);
        }

        /// <summary>
        /// Empty, so disposing the wrapper never closes m_baseWriter.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
