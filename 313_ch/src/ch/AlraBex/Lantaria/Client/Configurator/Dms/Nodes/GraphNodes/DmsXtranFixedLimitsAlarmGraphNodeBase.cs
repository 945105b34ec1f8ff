/*
 * Exposes the settings of a fixed-limits alarm as named bindable properties on a configurator
 * graph node, for any alarm type derived from DmsXtranFixedLimitsAlarmBase. RegisterProperties
 * builds one nested property object per setting, each given this node and a name looked up in
 * StringTable, and then hands on to the base class. RegisterDependencies lets the base register
 * first, then adds pairs of looked-up names. The nested properties keep no state of their own:
 * they read from, and where writable write straight into, the D instance passed to GetValue or
 * SetValue.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.GraphNodes
{
    /// <summary>
    /// Generic over the concrete alarm type D, so one set of property wrappers serves every
    /// subclass of DmsXtranFixedLimitsAlarmBase; subclasses only have to pick D and pass the alarm
    /// to the constructor.
    /// </summary>
    internal abstract class DmsXtranFixedLimitsAlarmGraphNodeBase<D> : ConfigurationNodeGraphNode<D>
        where D : DmsXtranFixedLimitsAlarmBase
    {
        /// <summary>
        /// Holds no fields of its own; the alarm goes to the base class, which the property
        /// wrappers reach through the graphNode argument they receive.
        /// </summary>
        protected DmsXtranFixedLimitsAlarmGraphNodeBase(D alarm) : base(alarm)
        {
        }

        /// <summary>
        /// Registers 26 properties: six alarm-wide settings and four limit bands of five settings
        /// each. Every wrapper is created fresh with this node.
        /// </summary>
        protected override void RegisterProperties()
        {
            RegisterProperty(new IsDisabledProperty(this));

            RegisterProperty(new IsEventGenerationDisabledProperty(this));

            // Registered read-only: the wrapper has no setter, so the quantity can be shown but
            // not changed through this node.
            RegisterProperty(new LimitPhysicalQuantityProperty(this));

            // Registered here among the alarm-wide settings, although its wrapper class is
            // declared near the end of the file.
            RegisterProperty(new TripMultiplierProperty(this));

            // Start of the four limit bands. Each band adds the same five settings in the same
            // order: limit, hysteresis, time delay, disabled flag and latched flag.
            RegisterProperty(new DangerPlusLimitProperty(this));

            RegisterProperty(new DangerPlusHysteresisProperty(this));

            RegisterProperty(new DangerPlusTimeDelayProperty(this));

            RegisterProperty(new DangerPlusIsDisabledProperty(this));

            RegisterProperty(new DangerPlusIsLatchedProperty(this));

            // Second band; it follows the same five-setting pattern over AlarmPlusLimit.
            RegisterProperty(new AlarmPlusLimitProperty(this));

            RegisterProperty(new AlarmPlusHysteresisProperty(this));

            RegisterProperty(new AlarmPlusTimeDelayProperty(this));

            RegisterProperty(new AlarmPlusIsDisabledProperty(this));

            RegisterProperty(new AlarmPlusIsLatchedProperty(this));

            // Third band, over AlarmMinusLimit.
            RegisterProperty(new AlarmMinusLimitProperty(this));

            RegisterProperty(new AlarmMinusHysteresisProperty(this));

            RegisterProperty(new AlarmMinusTimeDelayProperty(this));

            RegisterProperty(new AlarmMinusIsDisabledProperty(this));

            RegisterProperty(new AlarmMinusIsLatchedProperty(this));

            // Fourth band, over DangerMinusLimit.
            RegisterProperty(new DangerMinusLimitProperty(this));

            RegisterProperty(new DangerMinusHysteresisProperty(this));

            RegisterProperty(new DangerMinusTimeDelayProperty(this));

            RegisterProperty(new DangerMinusIsDisabledProperty(this));

            RegisterProperty(new DangerMinusIsLatchedProperty(this));

            // Read-only. Its value is not stored on the alarm but resolved through
            // ConfiguratorGraphFactory each time it is read.
            RegisterProperty(new EntityNodeProperty(this));

            RegisterProperty(new AdaptiveMonitoringInputProperty(this));

            // Called after the subclass's own registrations, so anything the base registers comes
            // after the 26 entries above.
            base.RegisterProperties();
        }


        /// <summary>
        /// Adds name pairs after the base class's own dependencies. Every name comes from
        /// StringTable, so editing these calls means matching the keys used by the property
        /// constructors.
        /// </summary>
        protected override void RegisterDependencies()
        {
            // The base is called first here, the reverse of RegisterProperties.
            base.RegisterDependencies();

            // The first argument is the same key that the next eight calls pass as their second
            // argument. The second argument joins two looked-up parts with a looked-up separator
            // into one string: with separator S and parts P and Q the result is P, S, Q run
            // together.
            RegisterDependency(StringTable.Get(42421), string.Join(StringTable.Get(42390), StringTable.Get(42488), StringTable.Get(42461)));
            // This call and the seven after it all share one second argument, so together they tie
            // eight names to the single name registered as the first argument above.
            RegisterDependency(StringTable.Get(42546), StringTable.Get(42421));
            RegisterDependency(StringTable.Get(42519), StringTable.Get(42421));
            RegisterDependency(StringTable.Get(42592), StringTable.Get(42421));
            RegisterDependency(StringTable.Get(42574), StringTable.Get(42421));
            RegisterDependency(StringTable.Get(42832), StringTable.Get(42421));
            RegisterDependency(StringTable.Get(41150), StringTable.Get(42421));
            RegisterDependency(StringTable.Get(44507), StringTable.Get(42421));
            RegisterDependency(StringTable.Get(44765), StringTable.Get(42421));
            // The only pair in this method that does not use the key shared by the calls above.
            RegisterDependency(StringTable.Get(44739), StringTable.Get(44851));
        }

        /// <summary>
        /// Two-way bool wrapper for the alarm-wide disabled flag. The value goes straight to and
        /// from the alarm.
        /// </summary>
        private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public IsDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(44846))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.IsDisabled;
            }

            protected override void SetValue(D node, bool value)
            {
                node.IsDisabled = value;
            }
        }

        /// <summary>
        /// Two-way bool wrapper for the alarm's IsEventGenerationDisabled flag, kept separate from
        /// the alarm-wide disabled flag and from each band's own flag.
        /// </summary>
        private class IsEventGenerationDisabledProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public IsEventGenerationDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(44825))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.IsEventGenerationDisabled;
            }

            protected override void SetValue(D node, bool value)
            {
                node.IsEventGenerationDisabled = value;
            }
        }

        /// <summary>
        /// Derives from the read-only base, so only GetValue is overridden; there is no write path
        /// to LimitPhysicalQuantity here.
        /// </summary>
        private class LimitPhysicalQuantityProperty : ReadonlyConfiguratorGraphNodeBindableProperty<D, PhysicalQuantity>
        {
            public LimitPhysicalQuantityProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(44803))
            {
            }

            protected override PhysicalQuantity GetValue(D node)
            {
                return node.LimitPhysicalQuantity;
            }
        }

        /// <summary>
        /// Each band wrapper reaches through a band object on the alarm instead of a direct alarm
        /// property. Getter and setter both go through DangerPlusLimit.
        /// </summary>
        private class DangerPlusLimitProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
        {
            public DangerPlusLimitProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42376))
            {
            }

            protected override PhysicalValue GetValue(D node)
            {
                return node.DangerPlusLimit.Limit;
            }

            /// <summary>
            /// Assigns into the band object returned by DangerPlusLimit; the band object itself is
            /// kept, and no bound or order check against the other bands is made here.
            /// </summary>
            protected override void SetValue(D node, PhysicalValue value)
            {
                node.DangerPlusLimit.Limit = value;
            }
        }

        /// <summary>
        /// Hysteresis of the same band, read and written on the DangerPlusLimit object.
        /// </summary>
        private class DangerPlusHysteresisProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
        {
            public DangerPlusHysteresisProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42472))
            {
            }

            protected override PhysicalValue GetValue(D node)
            {
                return node.DangerPlusLimit.Hysteresis;
            }

            /// <summary>
            /// Any PhysicalValue passed in is stored as is, with no comparison against the band's
            /// limit.
            /// </summary>
            protected override void SetValue(D node, PhysicalValue value)
            {
                node.DangerPlusLimit.Hysteresis = value;
            }
        }

        /// <summary>
        /// Time delay of the band, carried as a TimeSpan.
        /// </summary>
        private class DangerPlusTimeDelayProperty : ConfiguratorGraphNodeBindableProperty<D, TimeSpan>
        {
            public DangerPlusTimeDelayProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42446))
            {
            }

            protected override TimeSpan GetValue(D node)
            {
                return node.DangerPlusLimit.TimeDelay;
            }

            /// <summary>
            /// No range check is made here: zero, negative or very large TimeSpan values are
            /// written to the band unchanged.
            /// </summary>
            protected override void SetValue(D node, TimeSpan value)
            {
                node.DangerPlusLimit.TimeDelay = value;
            }
        }

        /// <summary>
        /// Per-band disabled flag. It is separate from the alarm-wide IsDisabled wrapper, and the
        /// two are read and written independently.
        /// </summary>
        private class DangerPlusIsDisabledProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public DangerPlusIsDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42530))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.DangerPlusLimit.IsDisabled;
            }

            protected override void SetValue(D node, bool value)
            {
                node.DangerPlusLimit.IsDisabled = value;
            }
        }

        /// <summary>
        /// Per-band latched flag, stored on DangerPlusLimit.
        /// </summary>
        private class DangerPlusIsLatchedProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public DangerPlusIsLatchedProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42620))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.DangerPlusLimit.IsLatched;
            }

            protected override void SetValue(D node, bool value)
            {
                node.DangerPlusLimit.IsLatched = value;
            }
        }

        /// <summary>
        /// Limit of the AlarmPlusLimit band; it follows the same pattern as the DangerPlusLimit
        /// wrappers above.
        /// </summary>
        private class AlarmPlusLimitProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
        {
            public AlarmPlusLimitProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42591))
            {
            }

            protected override PhysicalValue GetValue(D node)
            {
                return node.AlarmPlusLimit.Limit;
            }

            /// <summary>
            /// Writes into the AlarmPlusLimit band object; the other bands are not touched.
            /// </summary>
            protected override void SetValue(D node, PhysicalValue value)
            {
                node.AlarmPlusLimit.Limit = value;
            }
        }

        /// <summary>
        /// Hysteresis of the AlarmPlusLimit band.
        /// </summary>
        private class AlarmPlusHysteresisProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
        {
            public AlarmPlusHysteresisProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42740))
            {
            }

            protected override PhysicalValue GetValue(D node)
            {
                return node.AlarmPlusLimit.Hysteresis;
            }

            protected override void SetValue(D node, PhysicalValue value)
            {
                node.AlarmPlusLimit.Hysteresis = value;
            }
        }

        /// <summary>
        /// Time delay of the AlarmPlusLimit band; values pass through without a range check.
        /// </summary>
        private class AlarmPlusTimeDelayProperty : ConfiguratorGraphNodeBindableProperty<D, TimeSpan>
        {
            public AlarmPlusTimeDelayProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42696))
            {
            }

            protected override TimeSpan GetValue(D node)
            {
                return node.AlarmPlusLimit.TimeDelay;
            }

            protected override void SetValue(D node, TimeSpan value)
            {
                node.AlarmPlusLimit.TimeDelay = value;
            }
        }

        /// <summary>
        /// Disabled flag of the AlarmPlusLimit band only.
        /// </summary>
        private class AlarmPlusIsDisabledProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public AlarmPlusIsDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42811))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.AlarmPlusLimit.IsDisabled;
            }

            protected override void SetValue(D node, bool value)
            {
                node.AlarmPlusLimit.IsDisabled = value;
            }
        }

        /// <summary>
        /// Latched flag of the AlarmPlusLimit band.
        /// </summary>
        private class AlarmPlusIsLatchedProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public AlarmPlusIsLatchedProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42799))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.AlarmPlusLimit.IsLatched;
            }

            protected override void SetValue(D node, bool value)
            {
                node.AlarmPlusLimit.IsLatched = value;
            }
        }

        /// <summary>
        /// Limit of the AlarmMinusLimit band, read and written on that band object.
        /// </summary>
        private class AlarmMinusLimitProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
        {
            public AlarmMinusLimitProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42712))
            {
            }

            protected override PhysicalValue GetValue(D node)
            {
                return node.AlarmMinusLimit.Limit;
            }

            /// <summary>
            /// Stored as is; nothing here checks this value against the plus-side limits.
            /// </summary>
            protected override void SetValue(D node, PhysicalValue value)
            {
                node.AlarmMinusLimit.Limit = value;
            }
        }

        /// <summary>
        /// Hysteresis of the AlarmMinusLimit band.
        /// </summary>
        private class AlarmMinusHysteresisProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
        {
            public AlarmMinusHysteresisProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42758))
            {
            }

            protected override PhysicalValue GetValue(D node)
            {
                return node.AlarmMinusLimit.Hysteresis;
            }

            protected override void SetValue(D node, PhysicalValue value)
            {
                node.AlarmMinusLimit.Hysteresis = value;
            }
        }

        /// <summary>
        /// Time delay of the AlarmMinusLimit band, unvalidated TimeSpan.
        /// </summary>
        private class AlarmMinusTimeDelayProperty : ConfiguratorGraphNodeBindableProperty<D, TimeSpan>
        {
            public AlarmMinusTimeDelayProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42770))
            {
            }

            protected override TimeSpan GetValue(D node)
            {
                return node.AlarmMinusLimit.TimeDelay;
            }

            protected override void SetValue(D node, TimeSpan value)
            {
                node.AlarmMinusLimit.TimeDelay = value;
            }
        }

        /// <summary>
        /// Disabled flag of the AlarmMinusLimit band.
        /// </summary>
        private class AlarmMinusIsDisabledProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public AlarmMinusIsDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42859))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.AlarmMinusLimit.IsDisabled;
            }

            protected override void SetValue(D node, bool value)
            {
                node.AlarmMinusLimit.IsDisabled = value;
            }
        }

        /// <summary>
        /// Latched flag of the AlarmMinusLimit band.
        /// </summary>
        private class AlarmMinusIsLatchedProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public AlarmMinusIsLatchedProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42816))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.AlarmMinusLimit.IsLatched;
            }

            protected override void SetValue(D node, bool value)
            {
                node.AlarmMinusLimit.IsLatched = value;
            }
        }

        /// <summary>
        /// Limit of the DangerMinusLimit band, the last of the four bands.
        /// </summary>
        private class DangerMinusLimitProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
        {
            public DangerMinusLimitProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42932))
            {
            }

            protected override PhysicalValue GetValue(D node)
            {
                return node.DangerMinusLimit.Limit;
            }

            /// <summary>
            /// Writes into the DangerMinusLimit band object in place, as the other band setters do.
            /// </summary>
            protected override void SetValue(D node, PhysicalValue value)
            {
                node.DangerMinusLimit.Limit = value;
            }
        }

        /// <summary>
        /// Hysteresis of the DangerMinusLimit band.
        /// </summary>
        private class DangerMinusHysteresisProperty : ConfiguratorGraphNodeBindableProperty<D, PhysicalValue>
        {
            public DangerMinusHysteresisProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(42903))
            {
            }

            protected override PhysicalValue GetValue(D node)
            {
                return node.DangerMinusLimit.Hysteresis;
            }

            protected override void SetValue(D node, PhysicalValue value)
            {
                node.DangerMinusLimit.Hysteresis = value;
            }
        }

        /// <summary>
        /// Time delay of the DangerMinusLimit band.
        /// </summary>
        private class DangerMinusTimeDelayProperty : ConfiguratorGraphNodeBindableProperty<D, TimeSpan>
        {
            public DangerMinusTimeDelayProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(41009))
            {
            }

            protected override TimeSpan GetValue(D node)
            {
                return node.DangerMinusLimit.TimeDelay;
            }

            protected override void SetValue(D node, TimeSpan value)
            {
                node.DangerMinusLimit.TimeDelay = value;
            }
        }

        /// <summary>
        /// Disabled flag of the DangerMinusLimit band.
        /// </summary>
        private class DangerMinusIsDisabledProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public DangerMinusIsDisabledProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(40982))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.DangerMinusLimit.IsDisabled;
            }

            protected override void SetValue(D node, bool value)
            {
                node.DangerMinusLimit.IsDisabled = value;
            }
        }

        /// <summary>
        /// Latched flag of the DangerMinusLimit band; it is the last of the twenty band wrappers.
        /// </summary>
        private class DangerMinusIsLatchedProperty : ConfiguratorGraphNodeBindableProperty<D, bool>
        {
            public DangerMinusIsLatchedProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(44534))
            {
            }

            protected override bool GetValue(D node)
            {
                return node.DangerMinusLimit.IsLatched;
            }

            protected override void SetValue(D node, bool value)
            {
                node.DangerMinusLimit.IsLatched = value;
            }
        }

        /// <summary>
        /// Read-only wrapper whose value is a graph node, not a raw configuration value. Binding to
        /// it gives the node that represents the alarm's Entity.
        /// </summary>
        private class EntityNodeProperty : ReadonlyConfiguratorGraphNodeBindableProperty<D, IConfiguratorGraphNode>
        {
            public EntityNodeProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(40998))
            {
            }

            /// <summary>
            /// Looks the node up in ConfiguratorGraphFactory on every read, typed by
            /// DmsXtranStaticDataEntity. Nothing is cached in this class, so each read reflects the
            /// factory's current mapping for node.Entity.
            /// </summary>
            protected override IConfiguratorGraphNode GetValue(D node)
            {
                return ConfiguratorGraphFactory.GetNode<DmsXtranStaticDataEntity, IConfiguratorGraphNode>(node.Entity);
            }
        }

        /// <summary>
        /// Two-way decimal wrapper for the trip multiplier.
        /// </summary>
        private class TripMultiplierProperty : ConfiguratorGraphNodeBindableProperty<D, decimal>
        {
            public TripMultiplierProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(41084))
            {
            }

            protected override decimal GetValue(D node)
            {
                return node.TripMultiplier;
            }

            /// <summary>
            /// The decimal is stored unchanged; zero or negative multipliers are not rejected here.
            /// </summary>
            protected override void SetValue(D node, decimal value)
            {
                node.TripMultiplier = value;
            }
        }

        /// <summary>
        /// Two-way wrapper whose value is an IDmsScalarComponent reference rather than a plain
        /// value.
        /// </summary>
        private class AdaptiveMonitoringInputProperty : ConfiguratorGraphNodeBindableProperty<D, IDmsScalarComponent>
        {
            public AdaptiveMonitoringInputProperty(BaseConfiguratorGraphNode<D> graphNode) : base(graphNode, StringTable.Get(41067))
            {
            }

            protected override IDmsScalarComponent GetValue(D node)
            {
                return node.AdaptiveMonitoringInput;
            }

            /// <summary>
            /// Assigns the reference as given, so a null value is written to the alarm unchanged.
            /// </summary>
            protected override void SetValue(D node, IDmsScalarComponent value)
            {
                node.AdaptiveMonitoringInput = value;
            }
        }
    }
}
