/*
 * Wraps an HdfEventsWriter and passes each insert, update, delete, file-creation and mapping call
 * straight to it, while its own Dispose does nothing. Code that gets this wrapper as an
 * IHdfEventsWriter can therefore dispose it without disposing the underlying writer, which stays
 * open for its other users.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    internal class NonDisposingHdfEventsWriter : IHdfEventsWriter
    {
        private readonly HdfEventsWriter m_baseWriter;

        public NonDisposingHdfEventsWriter(HdfEventsWriter baseWriter)
        {
            // Stored as given; a null baseWriter shows up only when a forwarding method is called.
            m_baseWriter = baseWriter;
        }
        public void Insert(ILantariaEventItem item)
        {
            m_baseWriter.Insert(item);
        }

        public void Update(ILantariaEventItem item)
        {
            m_baseWriter.Update(item);
        }

        public void Delete(ILantariaEventItem item)
        {
            m_baseWriter.Delete(item);
        }

        public HdEventsFileWriter CreateEventsFile(LantariaEventType eventType, Guid definitionId, Guid configurationNodeId, int revision)
        {
            return m_baseWriter.CreateEventsFile(eventType, definitionId, configurationNodeId, revision);
        }

        public void SetMappingInformation(HdEventsFileWriter fileWriter, Guid entityId, int entityRevision, Guid definitionId, DateTime timeStamp)
        {
            m_baseWriter.SetMappingInformation(fileWriter, entityId, entityRevision, definitionId, timeStamp);
        }

        public void SetMappingInformation(HdEventsFileWriter fileWriter, DateTime timeStamp)
        {
            m_baseWriter.SetMappingInformation(fileWriter, timeStamp);
        }

        /// <summary>
        /// Empty, so a using block around the wrapper leaves m_baseWriter usable afterwards.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
