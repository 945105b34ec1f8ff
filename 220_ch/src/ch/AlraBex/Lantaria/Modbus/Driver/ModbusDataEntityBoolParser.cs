/*
 * Turns coil or discrete-input bits held in a shared address-keyed store into one float per
 * configured data entity. GetValue copies the entity's run of bits into a buffer and hands it to
 * the shared Helper converter, while GetDataCount reports the size of the boolean side of a read
 * result.
 */
using System.Collections.Generic;

using Modbus.Data;
using Modbus.Utility;

using ch.AlraBex.Lantaria.Configuration.Modbus;
using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
    internal class ModbusDataEntityBoolParser : ModbusCompleteDataBlockTable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Modbus.Driver.ModbusDeviceDatasUpdater");

        private readonly ModbusDataDictionary<ushort, bool> _dataStore;

        public ModbusDataEntityBoolParser(
            IEnumerable<ModbusDataEntity> dataEntities,
            ModbusDataDictionary<ushort, bool> dataStore)
            : base(dataEntities)
        {
            _dataStore = dataStore;
        }

        protected override int GetDataCount(DiscriminatedUnion<ReadOnlyCollection<bool>, ReadOnlyCollection<ushort>> data)
        {
            // Uses only the boolean half (A) of the union, so the count is in bits.
            return data.A.Count;
        }

        protected override float GetValue(ModbusDataEntity dataEntity)
        {
            var readBuffer = new bool[dataEntity.Length];

            for (var i = 0; i < dataEntity.Length; i++)
            {
                bool data;
                // Addresses missing from the store read as false, so the buffer is always full
                // length; e.g. Address 10 with Length 3 reads keys 10, 11 and 12.
                if (!_dataStore.TryGetValue((ushort)(dataEntity.Address + i), out data))
                {
                    data = false;
                }
                readBuffer[i] = data;
            }
            
            return global::Lantaria.Modbus.Driver.Helper.GetConvertedValue(dataEntity, readBuffer, _logger);
        }
    }
}
