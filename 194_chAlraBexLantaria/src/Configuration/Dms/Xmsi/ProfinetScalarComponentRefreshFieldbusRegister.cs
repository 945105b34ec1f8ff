/*
 * A PROFINET boolean register bound to a scalar-component refresh entity. It counts as used on the
 * real-time network for that component, and its validation also checks the registers of every slot
 * on its port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    [Serializable]
    [PersistedType(PersistenceXQueryKeys.CommunicationInterfaceRegisterQueryKey + "PROFINET-ScalarComponent-Refresh-FieldbusRegister")]
    public class ProfinetScalarComponentRefreshFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
    {
        public ProfinetScalarComponentRefreshFieldbusRegister(DmsScalarComponentRefreshBooleanEntity entity)
            : base(entity)
        {
        }

        public ProfinetScalarComponentRefreshFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ProfinetScalarComponentRefreshFieldbusRegister()
        {
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // True only when the bound entity is a refresh entity for exactly this component; any
            // other entity type gives false.
            return BooleanEntity is DmsScalarComponentRefreshBooleanEntity scalarComponentBooleanEntity &&
                   Equals(scalarComponentBooleanEntity.ScalarComponent, scalarComponent);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            var allSlotsRegisters = new List<FieldbusRegister>();
            // Registers come from all slots of this register's port, so the validator sees the
            // whole port and not just this slot.
            foreach (var r in Slot.Port.Slots.SelectMany(s => s.Registers).ToList())
            {
                allSlotsRegisters.Add(r);
            }

            this.ValidateProperty(p => allSlotsRegisters,
                ValidationResultLevel.Warning,
                DmsValidationResultMessageProvider.FieldbusScalarComponentRefreshRelatedToOkRegistersRefresh,
                nameof(Slot),
                new FieldbusRefreshOkRegistersValidator(),
                results);
        }
    }
}
