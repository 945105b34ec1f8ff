/*
 * A PROFINET boolean register persisted under its own key that carries a sensor-OK check entity.
 * Apart from the typed constructor, it adds nothing to its base class.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    [Serializable]
    [PersistedType(PersistenceXQueryKeys.CommunicationInterfaceRegisterQueryKey + "PROFINET-Sensor-Status-FieldbusRegister")]
    public class ProfinetSensorStatusFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
    {
        public ProfinetSensorStatusFieldbusRegister(DmsXtranSensorOkCheckBooleanEntity entity)
            : base(entity)
        {
        }

        public ProfinetSensorStatusFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ProfinetSensorStatusFieldbusRegister()
        {
        }
    }
}
