namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo
{
    public class GetDeviceInfoRequestMessage : DmsMessage
    {
        public GetDeviceInfoRequestMessage()
        {
            CommandResponseId = GetDeviceInfoResponseMessage.CommandResponseCode;
            StatusId = ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.REQUEST;
        }
    }
}
