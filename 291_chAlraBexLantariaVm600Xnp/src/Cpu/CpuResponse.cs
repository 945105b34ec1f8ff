/*
 * Base result of a CpuCommunicator exchange, holding the command status and the reply payload
 * decoded as UTF-8 text.
 */
using System.Text;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu
{
    abstract internal class CpuResponse
    {
        public CommandStatus Status { get; private set; }

        public string ReturnedData { get; private set; }

        protected CpuResponse(byte[] data, CommandStatus status)
        {
            Status = status;
            ReturnedData = Encoding.UTF8.GetString(data);
        }
    }
}
