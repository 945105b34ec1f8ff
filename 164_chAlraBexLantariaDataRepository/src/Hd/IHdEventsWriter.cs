using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Events writer that creates one file per event type, definition, node and revision, and
    /// updates its mapping information.
    /// </summary>
    public interface IHdEventsWriter : IEventsWriter, IDisposable
    {
        /// <summary>
        /// Creates and adds a HD events file ready to reveive events.
        /// </summary>
        HdEventsFileWriter CreateEventsFile(LantariaEventType eventType, Guid definitionId, Guid configurationNodeId, int revision);
        /// <summary>
        /// Records the entity, revision, definition and time of the events written by this file
        /// writer.
        /// </summary>
        void SetMappingInformation(HdEventsFileWriter fileWriter, Guid entityId, int entityRevision, Guid definitionId, DateTime timeStamp);
        void SetMappingInformation(HdEventsFileWriter fileWriter, DateTime timeStamp);
    }
}
