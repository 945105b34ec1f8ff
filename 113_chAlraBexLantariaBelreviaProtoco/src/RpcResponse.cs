/*
 * Base type that RpcCommand requires of every reply. It keeps the status read after the payload
 * and decodes the payload as UTF-8 into ReturnedData, which the public Execute wrappers use as the
 * ProtocolException message.
 */
using System.Text;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol
{
    //--------------------------------------------------------------------------------
    abstract class RpcResponse
    {
        //--------------------------------------------------------------------------------
        public CommandStatus Status { get; private set; }

        //--------------------------------------------------------------------------------
        public string ReturnedData { get; private set; }

        //--------------------------------------------------------------------------------
        protected RpcResponse(byte[] data, CommandStatus status)
        {
            Status = status;
            ReturnedData = Encoding.UTF8.GetString(data);
        }
    }
}
