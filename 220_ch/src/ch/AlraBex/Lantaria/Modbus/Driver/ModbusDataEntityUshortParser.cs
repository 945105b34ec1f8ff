/*
 * Turns register words held in a shared address-keyed store into one float per configured data
 * entity. GetValue gathers the entity's consecutive registers into a buffer and passes them to the
 * shared Helper converter, while GetDataCount reports the size of the register side of a read
 * result.
 */
using System.Collections.Generic;

using Modbus.Data;
using Modbus.Utility;

using ch.AlraBex.Lantaria.Configuration.Modbus;
using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
    internal class ModbusDataEntityUshortParser : ModbusCompleteDataBlockTable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Modbus.Driver.ModbusDeviceDatasUpdater");

        private readonly ModbusDataDictionary<ushort, ushort> _dataStore;

        public ModbusDataEntityUshortParser(
            IEnumerable<ModbusDataEntity> dataEntities, 
            ModbusDataDictionary<ushort, ushort> dataStore)
            : base(dataEntities)
        {
            _dataStore = dataStore;
        }

        protected override int GetDataCount(DiscriminatedUnion<ReadOnlyCollection<bool>, ReadOnlyCollection<ushort>> data)
        {
            // Uses only the register half (B) of the union, so the count is in 16-bit words.
            return data.B.Count;
        }

        protected override float GetValue(ModbusDataEntity dataEntity)
        {
            var readBuffer = new ushort[dataEntity.Length];

            for (var i = 0; i < dataEntity.Length; i++)
            {
                ushort data;
                // Addresses missing from the store read as 0, so the buffer is always full length;
                // e.g. Address 200 with Length 2 reads keys 200 and 201, in that order.
                if (!_dataStore.TryGetValue((ushort)(dataEntity.Address + i), out data))
                {
                    data = 0;
                }
                readBuffer[i] = data;
            }
            
            return global::Lantaria.Modbus.Driver.Helper.GetConvertedValue(dataEntity, readBuffer, _logger);
        }
    }
}
