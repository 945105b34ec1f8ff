namespace ch.AlraBex.Lantaria.Dms.Xnp
{
    using ch.AlraBex.Lantaria.Xnp;

    public partial class DmsMessage
    {
        public const ushort COMMAND_ID_GET_DEBUG_INFO = (ushort)CommandId.GetDebugInfo;

        public const ushort COMMAND_ID_GET_NTP_CONFIGURATION = (ushort)CommandId.GetTimeSynchronizationConfiguration;

        public const ushort COMMAND_ID_SET_NTP_CONFIGURATION = (ushort)CommandId.SetTimeSynchronizationConfiguration;

        public const ushort STATUSID_SUCCESS = ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.SUCCESS;

        public const XnpWordSize SECTION_ID_DATA_DMS = XnpWordSize.Word8;
    }
}
