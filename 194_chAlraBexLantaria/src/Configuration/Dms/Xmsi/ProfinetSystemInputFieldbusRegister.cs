/*
 * A Profinet fieldbus register for a system input, identified by an element name rather than by a
 * configuration item. Its data type is fixed at UInt32 and its byte size follows from that type.
 * Its module is found through the slot's port. Both real-time-network checks always return false.
 * The persistence definition adds ElementName with false as its last argument, unlike the other
 * definitions, which pass isSerializable: true. The loading factory passes the stored id to the
 * Guid constructor.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ProfinetSystemInputFieldbusRegister : ProfinetFieldbusRegister
    {
        #region public propterties

        public static readonly PersistedElementDefinition<ProfinetSystemInputFieldbusRegister> PersistanceDefinition =
            new PersistedElementDefinition<ProfinetSystemInputFieldbusRegister>(DmsConstants.DmsConfigurationDataTypeTags.ProfinetSystemInputRegister,
                                                                  new IPropertyDefinition<ProfinetSystemInputFieldbusRegister>[]
                                                                    {
                                                                        new ObjectDefinition<ProfinetSystemInputFieldbusRegister, string>("ElementName",
                                                                                                                                          f => f.ElementName,
                                                                                                                                          (f, scalar) => f.ElementName = scalar,
                                                                                                                                          false)
                                                                    }, fieldbusRegister => new ProfinetSystemInputFieldbusRegister(fieldbusRegister),
                                                                    ProfinetFieldbusRegister.PersistanceDefinition);
        #endregion

        #region override public Properties

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override DmsModule ReferencedModule
        {
            // The module is reached through Slot and Port, so both must be set when this is read.
            get { return Slot.Port.Module; }
        }

        public override object ConfigurationItem
        {
            // There is no backing configuration item; ElementName is what identifies the input.
            get { return null; }
        }

        public override int ByteSize
        {
            // Derived from the fixed UInt32 type, so every instance has the same size; the
            // ByteOrder getter in the base class compares this size with 1.
            get { return DataType.GetByteSize(); }
        }

        #endregion public propterties

        public string ElementName
        { get; set; }

        #region constructors

        /// <summary>
        /// Creates a new register by name; the base parameterless constructor runs, so no existing
        /// id is passed.
        /// </summary>
        public ProfinetSystemInputFieldbusRegister(string elementName)
        {
            ElementName = elementName;
        }

        /// <summary>
        /// Used by the persistence factory; ElementName is left unset here and is filled only
        /// through its property definition.
        /// </summary>
        public ProfinetSystemInputFieldbusRegister(Guid id) : base(id)
        {
        }

        #endregion constructors

        #region override public Properties

        public override DigitalDataType DataType
        {
            get { return DigitalDataType.UInt32; }
            // The type cannot change; any assignment throws.
            set { throw new NotSupportedException(); }
        }

        #endregion override public Properties

        /// <summary>
        /// A system input register never counts as used on the real-time network for any scalar
        /// component.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return false;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            // The alarm check likewise always returns false.
            return false;
        }
    }
}
