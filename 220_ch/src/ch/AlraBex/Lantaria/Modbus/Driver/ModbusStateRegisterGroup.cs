/*
 * Groups Modbus state entities, each occupying exactly one address, into one contiguous block that
 * can be read together. The constructor starts a block of length 1 at the first entity. AddEntity
 * accepts entities inside the block or right after it that share its memory space and states
 * group, then extends Length to cover them. Controllers are kept by entity identifier, and IsUsed
 * reports whether any of them is in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
    internal sealed class ModbusStateRegisterGroup
    {
        /// <summary>
        /// Entities in insertion order, exposed read-only through StateEntities.
        /// </summary>
        private readonly List<ModbusStateEntity> _stateEntities = new List<ModbusStateEntity>();

        /// <summary>
        /// Keyed by entity identifier, so a second entity with an identifier already present makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private readonly
            Dictionary<ILantariaStateEntityIdentifier, IStateEntityController>
            _stateEntityControllers =
                new Dictionary<ILantariaStateEntityIdentifier, IStateEntityController>();


        public ModbusStateRegisterGroup(ModbusStateEntity stateEntity, IStateEntityController stateEntityController)
        {
            if (stateEntity == null)
            {
                throw new ArgumentNullException(nameof(stateEntity));
            }
            if (stateEntityController == null)
            {
                throw new ArgumentNullException(nameof(stateEntityController));
            }


            BeginAddress = stateEntity.Address;
            ModbusFunction = stateEntity.MemorySpace;
            StatesGroup = stateEntity.ModbusStatesGroup;
            // A state entity covers a single address, so a new group spans one address.
            Length = 1;

            _stateEntities.Add(stateEntity);
            _stateEntityControllers.Add(stateEntity.Identifier, stateEntityController);
        }


        public IEnumerable<ModbusStateEntity> StateEntities
        {
            get
            {
                return _stateEntities.AsReadOnly();
            }
        }


        /// <summary>
        /// True as soon as any controller reports IsUsed. A group with all its controllers unused
        /// needs no request.
        /// </summary>
        public bool IsUsed
        {
            get
            {
                return _stateEntityControllers.Any(c => c.Value.IsUsed);
            }
        }


        public ushort BeginAddress { get; private set; }

        public ushort Length { get; private set; }

        public ModbusMemorySpace ModbusFunction { get; }

        public ModbusStatesGroup StatesGroup { get; }


        /// <summary>
        /// Only the group range gets the extra address past its end; the entity contributes just
        /// its own address. Example: BeginAddress 20 with Length 1 gives 20..21, so an entity at 21
        /// is accepted and one at 19 or 22 is not.
        /// </summary>
        public bool IsInRange(ModbusStateEntity stateEntity)
        {
            if (stateEntity == null)
            {
                throw new ArgumentNullException(nameof(stateEntity));
            }


            return
                Enumerable
                    .Range(BeginAddress, Length + 1)
                    .Intersect(
                        Enumerable.Range(stateEntity.Address, 1))
                    .Any();
        }


        public void AddEntity(ModbusStateEntity stateEntity, IStateEntityController entityController)
        {
            if (stateEntity == null)
            {
                throw new ArgumentNullException(nameof(stateEntity));
            }
            if (entityController == null)
            {
                throw new ArgumentNullException(nameof(entityController));
            }


            if (IsInRange(stateEntity) == false)
            {
                throw new ArgumentException("Entity to add is not in range of the group.", nameof(stateEntity));
            }
            if (ModbusFunction != stateEntity.MemorySpace)
            {
                throw new ArgumentException(
                    $"The {nameof(ModbusMemorySpace)} of the entities has to be the same in one group.",
                    nameof(stateEntity));
            }
            if (StatesGroup != stateEntity.ModbusStatesGroup)
            {
                throw new ArgumentException("The states group of the entities forming one communication group has to be the same.", nameof(stateEntity));
            }


            _stateEntities.Add(stateEntity);
            _stateEntityControllers.Add(stateEntity.Identifier, entityController);

            // update register set
            if (stateEntity.Address < BeginAddress)
            {
                var oldBeginAddress = BeginAddress;
                BeginAddress = stateEntity.Address;
                Length = (ushort)(Length + oldBeginAddress - BeginAddress);
            }

            // The exclusive end of the entity's single address. Example: an entity at 21 gives 22,
            // which exceeds 20 + 1, so Length becomes 2 and the group covers 20..21. An entity at
            // an address already inside the group leaves Length unchanged.
            var newEndAddress = (ushort)(stateEntity.Address + 1);
            if (newEndAddress > BeginAddress + Length)
            {
                Length = (ushort)(newEndAddress - BeginAddress);
            }
        }
    }
}
