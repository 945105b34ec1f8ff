/*
 * Defines the shared base for auxiliary input channels and fixes, for every subclass, the
 * persistence definition, the selectable sensor supply voltages and the DC input ranges. A channel
 * is built either from a sensor chain or from an existing id, and both are passed straight to
 * XmxInputChannel.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public abstract class XmxAuxiliaryInputChannel : XmxInputChannel
    {
        /// <summary>
        /// Adds no properties of its own, so every persisted field comes from the XmxInputChannel
        /// definition given as the parent.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxAuxiliaryInputChannel> PersistanceDefinition
            = new PersistedElementDefinition<XmxAuxiliaryInputChannel>(
                "XmxAuxiliaryInputChannelPersistanceDefinition",
                new IPropertyDefinition<XmxAuxiliaryInputChannel>[0],
                XmxInputChannel.PersistanceDefinition);

        /// <summary>
        /// Built once and shared by all instances, this offers a plus 24 V and a minus 24 V supply.
        /// </summary>
        private static readonly IEnumerable<PhysicalValue> _sensorPowerSupplyDevicePossibleValues
            = new[]
            {
                new PhysicalValue(24, SystemUnitsProvider.Units.Volt, true),
                new PhysicalValue(-24, SystemUnitsProvider.Units.Volt, true)
            };

        protected override IEnumerable<PhysicalValue> SensorPowerSupplyDevicePossibleValues
        {
            get { return _sensorPowerSupplyDevicePossibleValues; }
        }

        public override IElementDefinition ElementDefinition
        {
            // Any subclass that does not override this shares the single static definition above.
            get { return PersistanceDefinition; }
        }

        protected XmxAuxiliaryInputChannel(Lantaria.Common.Configuration.Sensors.ISensorChain sensorChain) :
            base(sensorChain)
        {
        }

        protected XmxAuxiliaryInputChannel(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// 扩展信道的电压量程，20V
        /// </summary>
        public override PhysicalValue VoltageDcInputRange
        {
            // Returns a new PhysicalValue on each read, so separate callers never hold the same
            // instance.
            get { return new PhysicalValue(20, SystemUnitsProvider.Units.Volt,true); }
        }

        /// <summary>
        /// 扩展信道的电流量程，25mA
        /// </summary>
        public override PhysicalValue CurrentDcInputRange
        {
            get { return new PhysicalValue(25, SystemUnitsProvider.Units.Milliampere,true); }
        }
    }
}
