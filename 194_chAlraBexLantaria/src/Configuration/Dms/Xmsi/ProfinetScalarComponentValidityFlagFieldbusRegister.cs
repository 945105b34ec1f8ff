/*
 * A PROFINET boolean register persisted under its own key that carries a validity-flag entity and
 * counts as used on the real-time network for that entity's scalar component.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    [Serializable]
    [PersistedType(PersistenceXQueryKeys.CommunicationInterfaceRegisterQueryKey + "PROFINET-ScalarComponent-ValidityFlag-FieldbusRegister")]
    public class ProfinetScalarComponentValidityFlagFieldbusRegister : ProfinetBooleanEntityFieldbusRegister

    {
        public ProfinetScalarComponentValidityFlagFieldbusRegister(ValidityFlagBooleanEntity entity)
            : base(entity)
        {
        }

        public ProfinetScalarComponentValidityFlagFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ProfinetScalarComponentValidityFlagFieldbusRegister()
        {
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // Any entity that is not a validity flag, or a flag for another component, gives
            // false.
            return BooleanEntity is ValidityFlagBooleanEntity validityFlagBooleanEntity &&
                   Equals(validityFlagBooleanEntity.ScalarComponent, scalarComponent);
        }
    }
}
