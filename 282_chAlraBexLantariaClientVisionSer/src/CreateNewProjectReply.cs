/*
 * Reply message reporting whether a project was created. False is the field default, so a reply
 * built with false may carry no field 1 and still reads back as false.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class CreateNewProjectReply
    {
        [ProtoBuf.ProtoMember(1)]
        public bool CreatedSuccessfully { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private CreateNewProjectReply()
        {
        }

        public CreateNewProjectReply(bool createdSuccessfully)
        {
            CreatedSuccessfully = createdSuccessfully;
        }
    }
}
