namespace ch.AlraBex.Lantaria.Xnp.Belrevia.V2.GetGeneralStationDescription;

internal class GetGeneralStationDescriptionRequestMessage : Lantaria.Xnp.V2.XnpMessage
{
    public GetGeneralStationDescriptionRequestMessage()
    {
        CommandResponseId = (ushort)Telvodex2CommandId.GetGeneralStationDescription;
        StatusId = 0;
    }
}
