/*
 * Binds a Profibus boolean register to a scalar component's refresh boolean entity and persists it
 * under "Xl", with no properties beyond the boolean register's definition. It reports the
 * component as used on the real-time network when its entity refers to that component. Validation
 * also checks every register on the same port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Fieldbus register for a DMS-DDS scalar component RefreshOk boolean entity
    /// </summary>
    public class ProfibusScalarComponentRefreshFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// Persistance definition of this fieldbus register
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusScalarComponentRefreshFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusScalarComponentRefreshFieldbusRegister>
        (
            "Xl",//{7E2A2837-B828-400C-BF3C-1E88630F81E9}
            new IPropertyDefinition<ProfibusScalarComponentRefreshFieldbusRegister>[0],
           id => new ProfibusScalarComponentRefreshFieldbusRegister(id),
           ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition);//end persistefinition

        public override IElementDefinition ElementDefinition
        {
            get { return  PersistanceDefinition; }
        }

        public ProfibusScalarComponentRefreshFieldbusRegister(DmsScalarComponentRefreshBooleanEntity entity) : base(entity)
        {

        }
        public ProfibusScalarComponentRefreshFieldbusRegister(Guid id) : base(id)
        {
        }
        public ProfibusScalarComponentRefreshFieldbusRegister()
        {
        }

        /// <summary>
        /// Assert if a scalar component is used on the Real Time Network
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // Any other kind of bound entity, or none, counts as not using the component.
            var entity = BooleanEntity as DmsScalarComponentRefreshBooleanEntity;

            return (entity != null && Equals(entity.ScalarComponent, scalarComponent));
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            var allSlotsRegisters = new List<FieldbusRegister>();
            // Gathers the registers of every slot on this register's port, including this register
            // itself; this requires the register to sit in a slot that belongs to a port.
            foreach (var register in Slot.Port.Slots.SelectMany(s => s.Registers).ToList())
            {
                allSlotsRegisters.Add(register);
            }

            // The whole port's register list goes to FieldbusRefreshOkRegistersValidator, and any
            // result it reports is a warning.
            this.ValidateProperty(
                p => allSlotsRegisters,
                ValidationResultLevel.Warning,
                DmsValidationResultMessageProvider.ScalarComponentRefreshFieldbusHasNoRefreshOkScalarComponentFieldbusVar,
                new FieldbusRefreshOkRegistersValidator(),
                results);
        }
    }
}
