/*
 * Abstract base for standard-resolution dynamic processing. It fixes the measurement mode to
 * Principal and reports a localized standard-resolution name that cannot be changed. Its
 * constructors hand either the preferred default spectrum rectifier or, for deserialization, the
 * node id straight to the base. The persistence definition adds no properties and supplies no
 * instance factory, which matches the type being abstract, and chains to the base dynamic
 * processing definition.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing
{
    /// <summary>
    /// Base class for the standard dynamic processing
    /// </summary>
    public abstract class XmxStandardDynamicProcessing : XmxDynamicProcessing
    {
        public static readonly PersistedElementDefinition<XmxStandardDynamicProcessing> PersistanceDefinition;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override XmxMeasurementMode MeasurementMode => XmxMeasurementMode.Principal;

        /// <inheritdoc />
        public override string Name
        {
            // The setter discards any assigned value, so renaming a node leaves Name at the
            // localized standard-resolution string.
            get => Localization.Packages.Vm600.Xmx.StandardResolution;
            set
            {
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected XmxStandardDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier) : base(
            spectrumDefaultPreferredRectifier)
        {
        }

        /// <summary>
        /// Constructor for deserialisation
        /// </summary>
        /// <param name="id">The node id</param>
        protected XmxStandardDynamicProcessing(Guid id) : base(id)
        {
        }

        static XmxStandardDynamicProcessing()
        {
            // Only the base definition is chained here; derived types supply their own definitions
            // with factories for their concrete nodes.
            PersistanceDefinition = new PersistedElementDefinition<XmxStandardDynamicProcessing>(
                "XMX.StandardDynamicProcessing",
                new IPropertyDefinition<XmxStandardDynamicProcessing>[]
                {
                },
                XmxDynamicProcessing.PersistanceDefinition);
        }
    }
}
