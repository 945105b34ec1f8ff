namespace ch.AlraBex.Lantaria.Xnp.Belrevia.V2;

public class GetDebugInfoRequestMessage : Lantaria.Xnp.V2.XnpMessage
{
    public GetDebugInfoRequestMessage()
    {
        CommandResponseId = (ushort)Telvodex2CommandId.GetDebugInfo;
        StatusId = 0;
    }
}
