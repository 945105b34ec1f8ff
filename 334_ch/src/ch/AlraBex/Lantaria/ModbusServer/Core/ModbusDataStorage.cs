using Modbus.Data;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    /// <summary> Stores data for use by a modbus server. 
    /// All modbus roles use the data (default in alarm) to convey responses with other modbus roles.</summary>
    public class ModbusDataStorage
    {
        #region Private Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ModbusDataStorage));

        #endregion Private Fields

        #region Public Properties

        /// <summary> Gets the data store. </summary>
        internal DataStore DataStore { get; private set; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary> Initializes a new instance of the <see cref="ModbusDataStorage"/> class. </summary>
        public ModbusDataStorage()
        {
            // One store is shared by every interface built on this storage, so a value written
            // here is seen by TCP, UDP and serial clients alike.
            DataStore = new DataStore();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary> Writes CoilDiscretes into the database with the given address</summary>
        /// <param name="address"> The address. </param>
        /// <param name="value"> The value to write. </param>
        public void WriteCoilDiscretes(ushort address, bool value)
        {
            // The lookup comes first so that an existing address is only overwritten and the debug
            // line is logged only for a new address.
            if (DataStore.CoilDiscretes.ContainsKey(address))
            {
                DataStore.CoilDiscretes[address] = value;
            }
            else
            {
                _logger.Debug("Add participant at register address {0} ", address);
                // Add would throw on a duplicate key; the ContainsKey check above keeps this
                // branch to addresses not yet present.
                DataStore.CoilDiscretes.Add(address, value);
            }
        }

        /// <summary> Writes Input to the bool register (discreate register) </summary>
        /// <param name="address"> The address. </param>
        /// <param name="value"> The value to write. </param>
        public void WriteInputDiscretes(ushort address, bool value)
        {
            // Same write-or-add rule as for coils: an existing address is overwritten, a new one
            // is added and logged.
            if (DataStore.InputDiscretes.ContainsKey(address))
            {
                DataStore.InputDiscretes[address] = value;
            }
            else
            {
                _logger.Debug("Add participant at register address {0} ", address);
                DataStore.InputDiscretes.Add(address, value);
            }
        }

        /// <summary> Writes input to the unsigned int register (input register)</summary>
        /// <param name="address"> The address. </param>
        /// <param name="value"> The value to write. </param>
        public void WriteInputRegisters(ushort address, ushort value)
        {
            // Input registers hold 16-bit values, so the full ushort range 0 to 65535 can be
            // stored.
            if (DataStore.InputRegisters.ContainsKey(address))
            {
                DataStore.InputRegisters[address] = value;
            }
            else
            {
                _logger.Debug("Add participant at register address {0} ", address);
                DataStore.InputRegisters.Add(address, value);
            }
        }

        /// <summary> Writes the unsigned int to the holding register (holding register)</summary>
        /// <param name="value">The value to write.</param>
        /// <param name="address"> Holding Register to write to.</param>
        public void WriteHoldingRegisters(ushort address, ushort value)
        {
            // Holding registers follow the same write-or-add rule; the address is any ushort, with
            // no range check against a configured map.
            if (DataStore.HoldingRegisters.ContainsKey(address))
            {
                DataStore.HoldingRegisters[address] = value;
            }
            else
            {
                _logger.Debug("Add participant at register address {0} ", address);
                DataStore.HoldingRegisters.Add(address, value);
            }
        }
        #endregion Public Methods
    } //end class

}//end namespace
