/*
 * Exposes the serial settings of a Modbus port as adapter properties with no state of their own.
 * Every getter and setter reads or writes the DmsXmsiModbusPort that the constructor hands to the
 * base. Changes therefore land directly in the port configuration. ToString turns those settings
 * into a short summary line.
 */
using System.IO.Ports;
using System.Text;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ModbusSerialInterfaceAdapter : ModbusInterfaceAdapter, IModbusSerialInterfaceAdapter
    {
        /// <summary>
        /// Every property goes through this cast of the configuration object.
        /// </summary>
        private DmsXmsiModbusPort ModbusPort => (DmsXmsiModbusPort)Configuration;

        public int PortId
        {
            get
            {
                return ModbusPort.SerialInterfacePortId;
            }
            set
            {
                ModbusPort.SerialInterfacePortId = value;
            }
        }

        public DmsXmsiModbusPortBaudRate BaudRate
        {
            get
            {
                return ModbusPort.SerialInterfaceBaudRate;
            }
            set
            {
                ModbusPort.SerialInterfaceBaudRate = value;
            }
        }

        public Parity Parity
        {
            get
            {
                return ModbusPort.SerialInterfaceParity;
            }
            set
            {
                ModbusPort.SerialInterfaceParity = value;
            }
        }

        public StopBits StopBits
        {
            get
            {
                return ModbusPort.SerialInterfaceStopBits;
            }

            set
            {
                ModbusPort.SerialInterfaceStopBits = value;
            }
        }

        public bool Rts
        {
            get
            {
                return ModbusPort.SerialInterfaceRtsEnabled;
            }
            set
            {
                ModbusPort.SerialInterfaceRtsEnabled = value;
            }
        }

        /// <summary>
        /// Writes the same SerialInterfaceSlaveId field that ModbusServerAdapter.SlaveId exposes,
        /// so both always show the same value.
        /// </summary>
        public int SlaveId
        {
            get
            {
                return ModbusPort.SerialInterfaceSlaveId;
            }
            set
            {
                ModbusPort.SerialInterfaceSlaveId = value;
            }
        }

        public ModbusSerialInterfaceAdapter(DmsXmsiModbusPort configuration) : base(configuration)
        {

        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // PortId is zero-based, so PortId 0 is shown as COM1.
            sb.Append("COM" + (PortId + 1).ToString() + ", ");
            sb.Append(BaudRate.ToLocalizedString() + ", ");
            // Only the first character of the localized parity text is kept. The stop-bits text
            // follows it with no separator, giving a compact parity/stop-bits token.
            sb.Append(Parity.ToLocalizedString().Substring(0, 1));
            sb.Append(StopBits.ToLocalizedString());

            return sb.ToString();
        }
    }
}
