/*
 * Base for serial Modbus interface adapters. Subclasses supply the line settings, and ToString
 * condenses port, baud rate, data bits, parity and stop bits into a short label.
 */
using System.IO.Ports;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{

    using Resources = ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties.Resources;

    public abstract class SerialInterfaceAdapter : ISerialInterfaceAdapter, IModbusInterfaceAdapter
    {
        #region ISerialInterfaceAdapter

        public abstract string PortName { get; set; }
        public abstract int BaudRate { get; set; }
        public abstract Parity Parity { get; set; }
        public abstract int DataBits { get; set; }
        public abstract StopBits StopBits { get; set; }
        public abstract SerialTransmissionMode TransmissionMode { get; set; }
        public abstract int SlaveId { get; set; }

        #endregion

        public override string ToString()
        {
            var sb = new StringBuilder();

            // For example COM1 at 9600 baud with 8 data bits, Parity.None and StopBits.One
            // produces "COM1 (9600 Baud, 8N1".
            sb.Append(PortName);
            sb.Append(" (");

            // A baud rate of zero is displayed as a resource text for automatic baud rate instead
            // of the number 0.
            if (BaudRate == 0)
            {
                sb.Append(Resources.AutomaticBaudRate);
            }
            else
            {
                sb.Append(BaudRate);
            }

            sb.Append(" Baud, ");
            sb.Append(DataBits);
            // Only the first letter of the Parity enum name is kept, so None, Odd and Even become
            // N, O and E right after the data bit count.
            sb.Append(Parity.ToString()[..1]);

            // Stop bits are written as a number directly after the parity letter, with
            // OnePointFive rendered as "1.5".
            switch (StopBits)
            {
                case StopBits.None:
                    sb.Append("0");
                    break;
                case StopBits.One:
                    sb.Append("1");
                    break;
                case StopBits.OnePointFive:
                    sb.Append("1.5");
                    break;
            }

            return sb.ToString();
        }
    }
}
