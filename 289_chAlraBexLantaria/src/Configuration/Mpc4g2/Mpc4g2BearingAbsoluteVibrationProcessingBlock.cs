namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    #region Using directives

	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using global::System.Runtime.CompilerServices;
	using global::System.Reflection;
	using global::System.Collections.Specialized;

    //*********************************************************************

    using global::ch.AlraBex.Lantaria;
    using global::ch.AlraBex.Lantaria.Common;
    using global::ch.AlraBex.Lantaria.Common.Configuration;
    using global::ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
    using global::ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
    using global::ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using global::ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using global::ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using global::ch.AlraBex.Lantaria.Localization.Packages.Vm600;
    using global::ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using global::ch.AlraBex.Lantaria.Persistance.Definitions;

#endregion

    /// <summary>
    /// MPC4 hosted/upgradable and external factory-configurable bearing absolute vibration single processing block (dynamic single point).
    /// </summary>
    public abstract class Mpc4g2BearingAbsoluteVibrationProcessingBlock : Mpc4g2SingleProcessingBlock,  IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock
    {
        /// <summary>
        /// The definition
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlock> PersistanceDefinition;
        /// <summary>
        /// The <see cref="SensorFamily"/> for the underlying input channel SensorType
        /// </summary>
        private SensorFamily _sensorFamily;

        /// <summary>
        /// Descriptors for this processing block
        /// </summary>
        public static Dictionary<SensorFamily, SingleChannelProcessingBlockDescriptor> DescriptorsBySensorFamily;
        /// <summary>
        /// The set of all processing block configuration settings
        /// </summary>
        public Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection Protection { get { return GetValue<Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection>(global::StringTable.Get(1379)); } }
        /// <summary>
        /// The set of all processing block configuration settings
        /// </summary>
        public Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection Monitoring { get { return GetValue<Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection>(global::StringTable.Get(1366)); } }
        /// <summary>
        /// Explicit implementation so the interface exposes the narrower section interface while
        /// the public property keeps the concrete type.
        /// </summary>
        IMpc4g2ShaftAbsoluteVibrationSingleChannelProtectionSection IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock.Protection { get { return Protection; } }
        /// <summary>
        /// The <see cref="SensorFamily"/> for the underlying input channel SensorType
        /// </summary>
        public override SensorFamily SensorFamily { get { return _sensorFamily; } }
        /// <summary>
        /// Same pattern as Protection, returning the concrete Monitoring section through the
        /// interface type.
        /// </summary>
        IMpc4g2ShaftAbsoluteVibrationSingleChannelMonitoringSection IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock.Monitoring { get { return Monitoring; } }
        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>
        /// The element definition.
        /// </value>
        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }
        /// <summary>
        ///  Gets the descriptor.
        /// </summary>
        public override ProcessingBlockDescriptor ProcessingBlockDescriptor { get { return Descriptor; } }
        /// <summary>
        /// Gets the possible sensor positions.
        /// </summary>
        /// <value>
        /// The possible sensor positions.
        /// </value>
        public override SensorPositionOption PossibleSensorPositionOptions { get { return SensorPositionOption.InFirstPositionOnly; } }
        /// <summary>
        /// Gets the input channel of the underlying single channel.
        /// </summary>
        public override IMpc4g2InputChannel InputChannel{ get { return ((Mpc4g2SingleChannel)Channel)?.InputChannel; } }
        /// <summary>
        /// The cast throws InvalidCastException if the linked input channel is not an
        /// IMpc4g2DynamicInputChannel; a null channel passes through as null.
        /// </summary>
        IMpc4g2DynamicInputChannel IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock.InputChannel { get { return (IMpc4g2DynamicInputChannel)InputChannel; } }
        /// <summary>
        /// Gets the physical quantity of the channel
        /// </summary>
        public PhysicalQuantity PhysicalQuantity { get { return InputChannel?.PhysicalQuantity; } }
        /// <summary>
        /// Returns the <see cref="SingleChannelProcessingBlockDescriptor"/> for the Processing Block
        /// <para>Depends on the <see cref="Mpc4g2BearingAbsoluteVibrationProcessingBlock.SensorFamily" /> </para>
        /// </summary>
        public SingleChannelProcessingBlockDescriptor Descriptor
        {
            // Throws KeyNotFoundException if SensorFamily is not a key; only Accelerometers and
            // VelocitySensors are registered. A block built through the Guid constructor gets
            // _sensorFamily from the persisted property 2784, so a stored family outside those two
            // surfaces here rather than at construction.
            get { return DescriptorsBySensorFamily[SensorFamily]; }
        }
        /// <summary>
        /// Image reference for this PB
        /// </summary>
        public override Uri Image { get { return Descriptor.Image; } }
        /// <summary>
        /// Signal coupling
        /// </summary>
        public override SignalCoupling Coupling { get { return Descriptor.Coupling; } }
        /// <summary>
        /// MPC4 hosted and external bearing vibration configuration. The sensor family.
        /// </summary>
        /// <param name="sensorFamily">The sensor family.</param>
        /// <exception cref="NotSupportedException">Message</exception>
        protected Mpc4g2BearingAbsoluteVibrationProcessingBlock(SensorFamily sensorFamily)
        {
            // Only the two families that have entries in DescriptorsBySensorFamily are accepted,
            // so Descriptor, Image and Coupling can always resolve for a block created this way.
            if (!SensorFamilies.Accelerometers.Equals(sensorFamily) && !SensorFamilies.VelocitySensors.Equals(sensorFamily))
            {
                // Raised for any family other than Accelerometers or VelocitySensors, before any
                // state is assigned.
                throw new NotSupportedException(@"Unsupported sensor family");
            }

            // The family fixes which descriptor is used and is persisted as property 2784, so it
            // is set once here and read through SensorFamily afterwards.
            _sensorFamily = sensorFamily;
        }

        /// <summary>
        /// MPC4 hosted and external Bearing vibration
        /// </summary>
        /// <param name="id">Storage ID</param>
        protected Mpc4g2BearingAbsoluteVibrationProcessingBlock(Guid id) : base(id)
        {
            
        }

        /// <summary>
        /// Access the protection configuration section.
        /// </summary>
        /// <returns></returns>
        public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
        {
            // Returns the same section exposed by Protection, read from property 1379.
            return Protection;
        }

        /// <summary>
        /// Access the monitoring configuration section.
        /// </summary>
        /// <returns></returns>
        public override IMpc4g2MonitoringConfigurationSection GetMonitoringSection()
        {
            // Returns the same section exposed by Monitoring, read from property 1366.
            return Monitoring;
        }

        /// <summary>
        /// Sets the protection ans monitoring sections
        /// </summary>
        /// <param name="children">List of children configuration nodes</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Base children come first, so Protection and Monitoring follow them in the resulting
            // order.
            base.GetChildren(children);

            children.Add(Protection);
            // Monitoring is added only when present, while Protection is added unconditionally, so
            // callers walking the children may receive a null Protection entry.
            if (Monitoring != null)
            {
                children.Add(Monitoring);
            }
        }

        /// <summary>
        /// Runs before first use of the type, so PersistanceDefinition and
        /// DescriptorsBySensorFamily are populated before any instance reads them.
        /// </summary>
        static Mpc4g2BearingAbsoluteVibrationProcessingBlock()
        {
            var typeName = @"Mpc4g2BearingAbsoluteVibrationProcessingBlock";
            // Only _sensorFamily is declared here; other persisted values come from the base
            // definition passed below.
            IPropertyDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlock>[] properties = new IPropertyDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlock>[1] 
            {
                //_sensorFamily
                new ObjectDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlock, SensorFamily>(global::StringTable.Get(2784), pp => pp._sensorFamily, (pp, value) => pp._sensorFamily = value, true),
            };

            // Chains to the base block's definition so the base properties are saved and loaded
            // together with _sensorFamily.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2BearingAbsoluteVibrationProcessingBlock>(typeName, properties, Mpc4g2SingleProcessingBlock.PersistanceDefinition);

            // Both entries share the name, image, AC coupling and node type; they differ only in
            // the processing block family, Accelerometer or Velocity.
            DescriptorsBySensorFamily = new Dictionary<SensorFamily, SingleChannelProcessingBlockDescriptor>
            {
                { SensorFamilies.Accelerometers, new SingleChannelProcessingBlockDescriptor(ProcessingBlocks.BearingAbsoluteVibration_Name, ProcessingBlockFamilies.Accelerometer, new Uri(@"Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_x03.svg", UriKind.Relative),SignalCoupling.Ac, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2BearingAbsoluteVibrationProcessingBlock, true) },
                { SensorFamilies.VelocitySensors, new SingleChannelProcessingBlockDescriptor(ProcessingBlocks.BearingAbsoluteVibration_Name, ProcessingBlockFamilies.Velocity, new Uri(@"Vm600/img/ProcessingBlocks.Mpc4/mpc4_proc_x03.svg", UriKind.Relative),SignalCoupling.Ac, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2BearingAbsoluteVibrationProcessingBlock, true) },
            };
        }
    }
}
