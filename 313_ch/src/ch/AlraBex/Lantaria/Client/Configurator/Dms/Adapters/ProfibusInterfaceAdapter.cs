using System.Text;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources;


namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// Manages the <see cref="IModbusInterfaceAdapter"/> interface.
    /// </summary>
    public class ProfibusInterfaceAdapter : ModbusInterfaceAdapter, IProfibusInterfaceAdapter
    {
        #region Private Properties
        /// <summary>
        /// Gets the Serial Interface object provided to the constructor.
        /// </summary>
        private DmsXmsiProfibusPort Port => (DmsXmsiProfibusPort)Configuration;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets the port index of the interface.
        /// </summary>
        public int PortId
        {
            // Reads and writes go straight to the port configuration, so changes here are saved
            // with it.
            get => Port.SerialInterfacePortId;
            set => Port.SerialInterfacePortId = value;
        }    

        /// <summary>
        /// Gets or sets the bus address of the interface server.
        /// </summary>
        public int BusAddress
        {
            // The bus address is not range-checked here; any int reaches the configuration.
            get => Port.SerialInterfaceBusAddress;

            set => Port.SerialInterfaceBusAddress = value;
        }

        /// <summary>
        /// Gets or sets the Baudrate of the interface server.
        /// </summary>
        public DmsXmsiProfibusPortBaudRate BaudRate
        {
            get => Port.SerialInterfaceBaudRate;
            set => Port.SerialInterfaceBaudRate = value;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfibusInterfaceAdapter"/> class.
        /// </summary>
        /// <param name="configuration">The <see cref="DmsXmsiProfibusPort"/> configuration object holding the settings for current adapter instance.</param>
        public ProfibusInterfaceAdapter(DmsXmsiProfibusPort configuration)
            : base(configuration)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            // The port index is stored zero-based and shown one-based, so port 0 is displayed as
            // 1.
            builder.Append(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.PortId + ": " + (PortId + 1));
            // Builds a one-line summary of the port index, bus address and localized baud rate for
            // display.
            builder.Append(@"  " + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ID + ": ");
            builder.Append(BusAddress);
            builder.Append(@" "+ global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Baudrate + ": ");
            builder.Append(BaudRate.ToLocalizedString());
            
            return builder.ToString();
        }
        #endregion
        
    }
}
