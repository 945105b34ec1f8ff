/*
 * A PROFINET boolean register persisted under its own key that carries an extracted-data status
 * bit entity. Apart from the typed constructor, it adds nothing to its base class.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    [Serializable]
    [PersistedType(PersistenceXQueryKeys.CommunicationInterfaceRegisterQueryKey + "PROFINET-ScalarComponent-Status-FieldbusRegister")]
    public class ProfinetScalarComponentStatusFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
    {
        public ProfinetScalarComponentStatusFieldbusRegister(DmsXmsiExtractedDataStatusBooleanEntity entity)
            : base(entity)
        {
        }

        public ProfinetScalarComponentStatusFieldbusRegister(Guid id)
            : base(id)
        {
        }

        public ProfinetScalarComponentStatusFieldbusRegister()
        {
        }
    }
}
