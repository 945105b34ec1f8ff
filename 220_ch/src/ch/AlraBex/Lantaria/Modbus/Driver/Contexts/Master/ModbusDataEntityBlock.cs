/*
 * Groups Modbus data entities into one contiguous address block that shares a single Modbus
 * function and the same processing block instance. The constructor seeds the block's span from a
 * first entity. AddEntity then validates each further entity with IsInRange, the function and the
 * processing block before widening BeginAddress and Length to cover it. Each entity's controller
 * is stored under its identifier, and IsUsed reports whether any of them is in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
// ReSharper disable InconsistentNaming

namespace ch.AlraBex.Lantaria.Modbus.Driver.Contexts.Master
{
    internal sealed class ModbusDataEntityBlock
    {
        private readonly List<global::ch.AlraBex.Lantaria.Configuration.Modbus.ModbusDataEntity> m_dataEntities = new List<ch.AlraBex.Lantaria.Configuration.Modbus.ModbusDataEntity>();
        /// <summary>
        /// Keyed by entity identifier, so adding a second entity with an identifier already present
        /// throws from Dictionary.Add.
        /// </summary>
        private readonly Dictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataEntityController>
            m_dataEntityControllers = new Dictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataEntityController>();

        public ModbusDataEntityBlock(ch.AlraBex.Lantaria.Configuration.Modbus.ModbusDataEntity dataEntity, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataEntityController dataEntityController)
        {
            if (dataEntity == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(38564));
            }

            if (dataEntityController == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(38617));
            }

            BeginAddress = dataEntity.Address;
            Length = dataEntity.Length;
            ModbusFunction = dataEntity.Function;
            ProcessingBlock = dataEntity.ProcessingBlock;

            m_dataEntities.Add(dataEntity);
            m_dataEntityControllers.Add(dataEntity.Identifier, dataEntityController);
        }

        public ushort BeginAddress
        {
            get;
            private set;
        }

        public IEnumerable<ch.AlraBex.Lantaria.Configuration.Modbus.ModbusDataEntity> DataEntities
        {
            get
            {
                return m_dataEntities.AsReadOnly();
            }
        }

        public ushort Length
        {
            get;
            private set;
        }

        public ch.AlraBex.Lantaria.Common.Configuration.Modbus.ModbusFunction ModbusFunction
        {
            get;
        }

        public ch.AlraBex.Lantaria.Configuration.Modbus.ModbusProcessingBlock ProcessingBlock
        {
            get;
        }

        public bool IsInRange(ch.AlraBex.Lantaria.Configuration.Modbus.ModbusDataEntity dataEntity)
        {
            if (dataEntity == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(38596));
            }

            // Both ranges take Length + 1 addresses, so they include the end address, and an
            // entity that starts right where the block ends still counts as in range. Example: a
            // block at 10 with length 4 spans 10..14, and an entity at 14 with length 2 spans
            // 14..16, so they overlap at 14 and the result is true.
            return Enumerable.Range(BeginAddress, Length + 1).Intersect(Enumerable.Range(dataEntity.Address, dataEntity.Length + 1)).Any();
        }

        public bool IsUsed
        {
            get
            {
                // True as soon as one controller reports IsUsed, and false for a block whose
                // controllers are all unused.
                return m_dataEntityControllers.Any(c => c.Value.IsUsed);
            }
        }

        public void AddEntity(ch.AlraBex.Lantaria.Configuration.Modbus.ModbusDataEntity dataEntity, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataEntityController dataEntityController)
        {
            if (dataEntity == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(38649));
            }

            if (dataEntityController == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(38638));
            }
            if (!IsInRange(dataEntity))
            {
                throw new ArgumentException(global::StringTable.Get(38681), global::StringTable.Get(38649));
            }

            if (ModbusFunction != dataEntity.Function)
            {
                throw new ArgumentException(global::StringTable.Get(38692), global::StringTable.Get(38649));
            }

            // The processing block must be the very same instance, not just an equal one.
            if (!ReferenceEquals(ProcessingBlock, dataEntity.ProcessingBlock))
            {
                throw new ArgumentException(global::StringTable.Get(38792), global::StringTable.Get(38649));
            }

            m_dataEntities.Add(dataEntity);
            m_dataEntityControllers.Add(dataEntity.Identifier, dataEntityController);

            // Moving the start down grows Length by the same amount, so the old end stays where it
            // was. Example: a block at 10 with length 4 takes an entity at 8 and becomes a block
            // at 8 with length 6, still ending at 14.
            if (dataEntity.Address < BeginAddress)
            {
                var oldBeginAddress = BeginAddress;
                BeginAddress = dataEntity.Address;
                Length += (ushort)(oldBeginAddress - BeginAddress);
            }

            // The sum is cast to ushort, so it wraps if Address + Length goes past 65535. Example:
            // a block at 10 with length 4 takes an entity at 12 with length 6, giving an end of 18
            // and a new Length of 8.
            var endAddress = (ushort)(dataEntity.Address + dataEntity.Length);
            if (endAddress > (BeginAddress + Length))
            {
                Length = (ushort)(endAddress - BeginAddress);
            }
        }
    }
}
