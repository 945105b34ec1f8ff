/*
 * Request message pairing a tool window system name (field 1) with a ToolWindowVisibleState (field
 * 2). protobuf-net serializes it through the private parameterless constructor and private
 * setters.
 */
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class SetToolWindowVisibleStateRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public string ToolWindowSystemName { get; private set; }

        [ProtoBuf.ProtoMember(2)]
        public ToolWindowVisibleState VisibleState { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private SetToolWindowVisibleStateRequest()
        {
        }

        /// <summary>
        /// The name is stored as given: a null name is not written and reads back as null. The enum
        /// is sent as its numeric value.
        /// </summary>
        public SetToolWindowVisibleStateRequest(string toolWindowSystemName, ToolWindowVisibleState visibleState)
        {
            ToolWindowSystemName = toolWindowSystemName;
            VisibleState = visibleState;
        }
    }
}
