using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetGeneralStationDescription
{
    internal class GetGeneralStationDescriptionRequestMessage : DmsMessage
    {
        public GetGeneralStationDescriptionRequestMessage()
        {
            CommandResponseId = (ushort)CommandId.GetGeneralStationDescription;
            StatusId = 0x0000;
        }
    }
}
