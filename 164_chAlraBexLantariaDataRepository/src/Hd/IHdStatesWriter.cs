using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// States writer that splits files by group, node and revision.
    /// </summary>
    public interface IHdStatesWriter : IStatesWriter, IDisposable
    {
        /// <summary>
        /// Creates an states file.
        /// </summary>
        /// <param name="statesGroupName">Group name used to split states in separate files.</param>
        /// <param name="configurationNodeId">For state pertaining to custom channels (binary outputs, sensor emulations), the node id is the model id. Otherwise, it's the observation id.
        /// </param>
        HdStatesFileWriter CreateStatesFile(string statesGroupName, Guid configurationNodeId, int revision);
        /// <summary>
        /// Records the entity, revision and time span written by this file writer.
        /// </summary>
        void SetMappingInformation(HdStatesFileWriter fileWriter, Guid entityId, int entityRevision, DateTime timeStampBegin, DateTime timeStampEnd);
    }
}
