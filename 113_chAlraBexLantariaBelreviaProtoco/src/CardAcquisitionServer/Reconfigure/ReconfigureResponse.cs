namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.Reconfigure
{
    //--------------------------------------------------------------------------------
    class ReconfigureResponse : RpcResponse
    {
        //--------------------------------------------------------------------------------
        public ReconfigureResponse(byte[] data, CommandStatus status) : base(data, status)
        {
        }
    }
}
