/*
 * Collects Modbus data entities whose address spans overlap or touch into one contiguous block, so
 * the whole block can be fetched with a single request. The constructor seeds the block from its
 * first entity. AddEntity checks range, memory space and processing block, then widens
 * BeginAddress and Length to cover the new entity. Each entity's controller is kept by identifier,
 * and IsUsed asks them whether the block needs reading at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
    internal sealed class ModbusRegisterGroup
    {
        /// <summary>
        /// Entities in insertion order; the updater slices the group's reply for each of them.
        /// </summary>
        private readonly List<ModbusDataEntity> _dataEntities = new List<ModbusDataEntity>();

        /// <summary>
        /// Keyed by entity identifier, so adding an entity whose identifier is already present
        /// makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private readonly
            Dictionary<ILantariaDataEntityIdentifier, IDataEntityController>
            _dataEntityControllers =
                new Dictionary<ILantariaDataEntityIdentifier, IDataEntityController>();


        public ModbusRegisterGroup(ModbusDataEntity dataEntity, IDataEntityController dataEntityController)
        {
            if (dataEntity == null)
            {
                throw new ArgumentNullException(nameof(dataEntity));
            }
            if (dataEntityController == null)
            {
                throw new ArgumentNullException(nameof(dataEntityController));
            }


            BeginAddress = dataEntity.Address;
            Length = dataEntity.Length;
            ModbusFunction = dataEntity.MemorySpace;
            ProcessingBlock = dataEntity.ProcessingBlock;

            _dataEntities.Add(dataEntity);
            _dataEntityControllers.Add(dataEntity.Identifier, dataEntityController);
        }


        public IEnumerable<ModbusDataEntity> DataEntities
        {
            get
            {
                return _dataEntities.AsReadOnly();
            }
        }


        public bool IsUsed
        {
            get
            {
                return _dataEntityControllers.Any(c => c.Value.IsUsed);
            }
        }


        public ushort BeginAddress { get; private set; }

        public ushort Length { get; private set; }

        public ModbusMemorySpace ModbusFunction { get; }

        public ModbusProcessingBlock ProcessingBlock { get; }


        /// <summary>
        /// Both ranges get one extra address past their end, so spans that merely touch also count
        /// as in range. Example: a group with BeginAddress 10 and Length 2 gives 10..12. An entity
        /// with Address 12 and Length 1 gives 12..13. They share 12, so the entity may join, and
        /// the group then covers 10..12.
        /// </summary>
        public bool IsInRange(ModbusDataEntity dataEntity)
        {
            if (dataEntity == null)
            {
                throw new ArgumentNullException(nameof(dataEntity));
            }


            return
                Enumerable
                    .Range(BeginAddress, Length + 1)
                    .Intersect(
                        Enumerable.Range(dataEntity.Address, dataEntity.Length + 1))
                    .Any();
        }


        public void AddEntity(ModbusDataEntity dataEntity, IDataEntityController dataEntityController)
        {
            if (dataEntity == null)
            {
                throw new ArgumentNullException(nameof(dataEntity));
            }
            if (dataEntityController == null)
            {
                throw new ArgumentNullException(nameof(dataEntityController));
            }


            if (IsInRange(dataEntity) == false)
            {
                throw new ArgumentException("Entity to add is not in range of the group.", nameof(dataEntity));
            }
            if (ModbusFunction != dataEntity.MemorySpace)
            {
                throw new ArgumentException(
                    $"The {nameof(ModbusMemorySpace)} of the entities has to be the same in one group.",
                    nameof(dataEntity));
            }
            if (ProcessingBlock != dataEntity.ProcessingBlock)
            {
                throw new ArgumentException("The processing block of the entities forming one group has to be the same.", nameof(dataEntity));
            }


            _dataEntities.Add(dataEntity);
            _dataEntityControllers.Add(dataEntity.Identifier, dataEntityController);

            // update register set
            if (dataEntity.Address < BeginAddress)
            {
                // Moving the start down keeps the old end fixed. Example: BeginAddress 10 with
                // Length 4 covers 10..13; adding an entity at 8 gives BeginAddress 8 and Length 6,
                // which covers 8..13.
                var oldBeginAddress = BeginAddress;
                BeginAddress = dataEntity.Address;
                Length = (ushort)(Length + oldBeginAddress - BeginAddress);
            }

            // The end is exclusive, and Length grows only if the new end passes the current one.
            // Example: BeginAddress 8, Length 6, and an entity with Address 12 and Length 4 give
            // an end of 16, which exceeds 14, so Length becomes 8 and the group covers 8..15.
            var newEndAddress = (ushort)(dataEntity.Address + dataEntity.Length);
            if (newEndAddress > BeginAddress + Length)
            {
                Length = (ushort)(newEndAddress - BeginAddress);
            }
        }
    }
}
