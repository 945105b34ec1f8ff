/*
 * Serializable exception that carries the CommandStatus a CPU command returned, together with its
 * message.
 */
using System;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu
{
    [Serializable]
    public class ProtocolException : ApplicationException
    {
        public CommandStatus Status { get; private set; }

        public ProtocolException(CommandStatus status, string message) : base(message)
        {
            Status = status;
        }
    }
}
