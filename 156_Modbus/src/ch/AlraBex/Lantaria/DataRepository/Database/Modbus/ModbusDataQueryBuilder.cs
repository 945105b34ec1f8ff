using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Data.Modbus;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Modbus;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Modbus
{
    /// <summary>
    /// Builds a raw data query.
    /// </summary>
    internal class ModbusDataQueryBuilder : DatabaseDataQueryBuilder
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parser"><see cref="IRowParser"/> for reconstructing data values.</param>
        public ModbusDataQueryBuilder(IRowParser parser)
            : base(parser, ModbusDataTableDefinition.Instance)
        {
        }

        #endregion
    }
}
