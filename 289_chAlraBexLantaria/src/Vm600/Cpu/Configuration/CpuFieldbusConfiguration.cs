/*
 * Holds a CPU card's fieldbus configuration text as a hardware-view configuration node, persisted
 * together with a flag that selects mirroring. Readers should use CurrentConfiguration, which
 * returns the node's own text unless mirroring is on. With mirroring on, it walks up to the parent
 * CpuDevice and takes the text from its redundant partner's active fieldbus configuration. Turning
 * mirroring on clears the local text through the value-change hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using CpuLocalization = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Cpu;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Configuration
{
    [LocalizedDisplayName(typeof(FieldBusConfiguration), nameof(FieldBusConfiguration.FieldBusName))]
    public class CpuFieldbusConfiguration : ConfigurationNode, IConfigurationNodeSlotElement
    {
        /// <summary>
        /// Persists Configuration and the mirroring flag on top of the base node's properties, and
        /// on load rebuilds the node through the Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<CpuFieldbusConfiguration> PersistanceDefinition =
            new PersistedElementDefinition<CpuFieldbusConfiguration>(nameof(CpuFieldbusConfiguration),
                new IPropertyDefinition<CpuFieldbusConfiguration>[]
                {
                    new ObjectDefinition<CpuFieldbusConfiguration, string>(
                        nameof(Configuration),
                        fc => fc.Configuration,
                        (fc, configuration) => fc.Configuration = configuration, true),
                    new ObjectDefinition<CpuFieldbusConfiguration, bool>(
                        nameof(UseMirroredFieldBusConfiguration),
                        fc => fc.UseMirroredFieldBusConfiguration,
                        (fc, useMirroredFieldBusConfiguration) =>
                            fc.UseMirroredFieldBusConfiguration = useMirroredFieldBusConfiguration,
                        true)
                },
                id => new CpuFieldbusConfiguration(id),
                ConfigurationNode.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        [LocalizedDisplayName(typeof(CpuLocalization), nameof(CpuLocalization.FieldbusConfiguration))]
        public string Configuration
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Effective text for this node; with mirroring on it is null whenever no parent CPU or no
        /// redundant device is found.
        /// </summary>
        public string CurrentConfiguration
        {
            get
            {
                if (!UseMirroredFieldBusConfiguration)
                {
                    return Configuration;
                }

                var parentCpu = this.FindClosestParentOfType<CpuDevice>(ConfigurationView.Hardware);

                if (parentCpu == null)
                {
                    return null;
                }

                // A missing redundant device makes the null-conditional chain below yield null, so
                // the count check fails and null is returned.
                var redundantCpu = parentCpu.RedundantDevice;
                // The result is null if the partner's fieldbus list has zero or more than one active
                // element, so a mirroring card relies on its partner holding exactly one.
                var activeConfigurations = redundantCpu?.FieldbusConfigurations.ActiveElements.Take(2).ToList();
                // Take(2) is enough to tell one from many, e.g. a partner with two active
                // configurations gives Count 2 and therefore null.
                return activeConfigurations?.Count == 1 ? activeConfigurations[0].Configuration : null;
            }
        }

        public bool UseMirroredFieldBusConfiguration
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        protected override ConfigurationNodeType NodeType => CpuConfigurationNodeTypeProvider.CpuFieldbusConfiguration;

        [DependsOnProperty(nameof(Parent))]
        public ISlot Slot => GetValue<ISlot>();

        public bool CanRemove => true;

        /// <summary>
        /// Only this constructor turns on auto-naming, so new nodes take their slot's name; the
        /// Guid constructor used on load leaves that to the base node.
        /// </summary>
        public CpuFieldbusConfiguration()
        {
            IsAutoNaming = true;
        }

        public CpuFieldbusConfiguration(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Null when the node sits in no slot.
        /// </summary>
        public override string GetDefaultName()
        {
            return Slot?.Name;
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // The node shows only in the hardware view.
            return view.Equals(ConfigurationView.Hardware);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base handling runs first, then the mirroring reaction.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(UseMirroredFieldBusConfiguration))
            {
                HandleUseMirroredFieldBusConfigurationChanged();
            }
        }

        private void HandleUseMirroredFieldBusConfigurationChanged()
        {
            if (UseMirroredFieldBusConfiguration)
            {
                // The emptied text is ignored while mirroring is on; this set re-enters the hook
                // under the Configuration name, so it does not recurse.
                Configuration = "";
            }
        }
    }
}
