using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a known Profinet alarm register
    /// </summary>
    public class ProfinetAlarmFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// PersistanceDefinition of the object
        /// </summary>
        public static readonly PersistedElementDefinition<ProfinetAlarmFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfinetAlarmFieldbusRegister>(
            "ProfinetAlarmFieldbusRegister",
            new IPropertyDefinition<ProfinetAlarmFieldbusRegister>[0],
            id => new ProfinetAlarmFieldbusRegister(id),
            ProfinetBooleanEntityFieldbusRegister.PersistanceDefinition);

        /// <summary>
        /// Gets the <see cref="IElementDefinition"/> of the node
        /// </summary>
        public override IElementDefinition ElementDefinition => ProfinetAlarmFieldbusRegister.PersistanceDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetAlarmFieldbusRegister"/> class
        /// </summary>
        public ProfinetAlarmFieldbusRegister(DmsAlarmBooleanEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetAlarmFieldbusRegister"/> class
        /// </summary>
        /// <param name="id">Identifier</param>
        public ProfinetAlarmFieldbusRegister(Guid id) 
            : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetAlarmFieldbusRegister"/> class
        /// </summary>
        public ProfinetAlarmFieldbusRegister() { }

        /// <summary>
        /// Only alarm entities can match; a register with no entity, or with another entity type,
        /// never counts as using the alarm.
        /// </summary>
        internal override Boolean IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            var entity = this.BooleanEntity as DmsAlarmBooleanEntity;
            // Object.Equals returns true when both sides are null, so a null Alarm on the entity
            // matches a null argument.
            return entity != null && Object.Equals(entity.Alarm, alarm);            
        }

        /// <summary>
        /// An alarm register never refers to a scalar component.
        /// </summary>
        internal override Boolean IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }
    }
}
