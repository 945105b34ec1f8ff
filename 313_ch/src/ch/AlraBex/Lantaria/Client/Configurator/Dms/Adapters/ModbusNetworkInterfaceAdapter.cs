/*
 * Exposes the network settings of a Modbus port as read-write IP address properties. The address,
 * net mask and gateway values are read from and written to the DmsXmsiModbusPort obtained by
 * casting Configuration, so the adapter itself stores none of them. ToString combines the address
 * with the fixed TCP protocol name between string-table fragments.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ModbusNetworkInterfaceAdapter : ModbusInterfaceAdapter, IModbusNetworkInterfaceAdapter
    {
        #region Constants
        /// <summary>
        /// TCP is hard-coded. ToString is the only place in this class that reads this constant.
        /// </summary>
        private const System.Net.Sockets.ProtocolType DEFAULT_PROTOCOL = System.Net.Sockets.ProtocolType.Tcp;
        #endregion
        #region Variables
        #endregion
        #region Properties

        /// <summary>
        /// This is a direct cast, so a Configuration of any other type throws an
        /// InvalidCastException on first access instead of producing null.
        /// </summary>
        private DmsXmsiModbusPort ModbusPort => (DmsXmsiModbusPort)Configuration;

        /// <summary>
        /// Gets or sets the adress.
        /// </summary>
        /// <value>The adress.</value>
        public IPAddress Address
        {
            get
            {
                return ModbusPort.NetworkIpAddress;
            }
            set
            {
                ModbusPort.NetworkIpAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the net mask.
        /// </summary>
        /// <value>The net mask.</value>
        public IPAddress NetMask
        {
            get
            {
                return ModbusPort.NetworkNetMask;
            }
            set
            {
                ModbusPort.NetworkNetMask = value;
            }
        }

        /// <summary>
        /// Gets or sets the default gateway.
        /// </summary>
        /// <value>The default gateway.</value>
        public IPAddress DefaultGateway
        {
            get
            {
                return ModbusPort.NetworkGateway;
            }
            set
            {
                ModbusPort.NetworkGateway = value;
            }
        }
        #endregion
        #region Constructors

        public ModbusNetworkInterfaceAdapter(DmsXmsiModbusPort configuration) : base(configuration)
        {
        }

        #endregion
        #region Methods

        public override string ToString()
        {
            StringBuilder res = new StringBuilder();
            // A null address appends nothing, so the text starts directly with the separator
            // fragment.
            res.Append(Address);
            res.Append(StringTable.Get(102975));
            // This always renders as "TCP", the upper-cased name of the enum member.
            res.Append(DEFAULT_PROTOCOL.ToString().ToUpper());
            res.Append(StringTable.Get(103025));

            return res.ToString();
        }
        #endregion
    }
}
