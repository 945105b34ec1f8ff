/*
 * Exception that keeps a non-success CommandStatus for callers and uses the server's returned text
 * as its message.
 */
using System;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol
{
    //--------------------------------------------------------------------------------
    [Serializable]
    public class ProtocolException : ApplicationException
    {
        //--------------------------------------------------------------------------------
        public CommandStatus Status { get; private set; }
        //--------------------------------------------------------------------------------
        public ProtocolException(CommandStatus status, string message) : base(message)
        {
            Status = status;
        }
    }
}
