/*
 * Exposes the serial line settings of a SerialInterface model as read/write properties. Each
 * setter passes its value directly to the wrapped object. The slave ID comes from the
 * ModbusInterface part of the same model. ToString builds a compact summary of port, speed and
 * frame format. The transmission mode and slave ID do not appear in that summary.
 */
using System.IO.Ports;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    public class SerialInterfaceAdapter : ModbusInterfaceAdapter, ISerialInterfaceAdapter
    {
        /// <summary>
        /// Hides the base property with the SerialInterface type. It returns null if the stored
        /// object is not a SerialInterface.
        /// </summary>
        internal new SerialInterface Configuration
        {
            get { return base.Configuration as SerialInterface; }
        }


        public string PortName 
        {
            get { return Configuration.PortName; }
            set { Configuration.PortName = value; }
        }


        public int BaudRate
        {
            get { return Configuration.BaudRate; }
            set { Configuration.BaudRate = value; }
        }


        public Parity Parity
        {
            get { return Configuration.Parity; }
            set { Configuration.Parity = value; }
        }


        public int DataBits
        {
            get { return Configuration.DataBits; }
            set { Configuration.DataBits = value; }
        }


        public StopBits StopBits
        {
            get { return Configuration.StopBits; }
            set { Configuration.StopBits = value; }
        }


        public SerialTransmissionMode TransmissionMode
        {
            get { return Configuration.TransmissionMode; }
            set { Configuration.TransmissionMode = value; }
        }

        public int SlaveId
        {
            // The cast reaches the Configuration member declared on ModbusInterface, which holds
            // the slave ID.
            get { return ((ModbusInterface)Configuration).Configuration.SlaveId; }
            set { ((ModbusInterface)Configuration).Configuration.SlaveId = value; }
        }

        
        /// <summary>
        /// Starts from a new SerialInterface with its default values.
        /// </summary>
        public SerialInterfaceAdapter()
            : base(new SerialInterface())
        {
        }


        public SerialInterfaceAdapter(SerialInterface configuration)
            : base(configuration)
        {
        }


        /// <summary>
        /// Example: COM1, 9600 baud, 8 data bits, Parity.None and StopBits.One give "COM1 - 9600 -
        /// 8NS1".
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(PortName);
            sb.Append(" - ");
            // A baud rate of zero is shown as the localized automatic-baud-rate text instead of
            // the number.
            if (BaudRate == 0)
            {
                sb.Append(ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.Properties.Resources.AutomaticBaudRate);
            }
            else
            {
                sb.Append(BaudRate);
            }
            sb.Append(" - ");
            sb.Append(DataBits);
            // Only the first letter of the Parity enum name is kept, so None gives "N" and Even
            // gives "E".
            sb.Append(Parity.ToString().Substring(0, 1));
            // Covers the four named StopBits values. Any other value adds nothing after the parity
            // letter.
            switch (StopBits)
            {
                case StopBits.None:
                    sb.Append("S0");
                    break;
                case StopBits.One:
                    sb.Append("S1");
                    break;
                case StopBits.OnePointFive:
                    sb.Append("S1.5");
                    break;
                case StopBits.Two:
                    sb.Append("S2");
                    break;
            }

            return sb.ToString();
        }
    }
}
