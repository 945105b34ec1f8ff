/*
 * Request message carrying a project name and a sequence of data interface identifiers, sent by
 * protobuf-net as fields 2 and 1.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class CreateNewProjectRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public IEnumerable<IDataInterfaceIdentifier> DataInterfaceIdentifiers { get; private set; }

        [ProtoBuf.ProtoMember(2)]
        public string ProjectName { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private CreateNewProjectRequest()
        {
        }

        /// <summary>
        /// Both arguments are stored by reference without checks. A lazily evaluated sequence is
        /// therefore enumerated only when the message is serialized.
        /// </summary>
        public CreateNewProjectRequest(IEnumerable<IDataInterfaceIdentifier> dataInterfaceIdentifiers, string projectName)
        {
            DataInterfaceIdentifiers = dataInterfaceIdentifiers;
            ProjectName = projectName;
        }
    }
}
