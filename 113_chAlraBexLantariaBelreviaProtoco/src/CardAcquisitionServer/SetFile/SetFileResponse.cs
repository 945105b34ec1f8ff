namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.SetFile
{
    //--------------------------------------------------------------------------------
    class SetFileResponse : RpcResponse
    {
        //--------------------------------------------------------------------------------
        public SetFileResponse(byte[] data, CommandStatus status) : base(data, status)
        {
        }
    }
}
