namespace ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.SetFieldbusConfiguration
{
    //--------------------------------------------------------------------------------
    class SetFieldbusConfigurationResponse : RpcResponse
    {
        //--------------------------------------------------------------------------------
        public SetFieldbusConfigurationResponse(byte[] data, CommandStatus status) : base(data, status)
        {
        }
    }
}
