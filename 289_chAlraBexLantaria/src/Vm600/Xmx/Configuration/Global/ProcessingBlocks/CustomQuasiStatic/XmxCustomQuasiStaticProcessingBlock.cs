/*
 * Defines a custom-sensor quasi-static processing block and its monitoring section. The block
 * creates its section in the default constructor, exposes it through a typed Monitoring property
 * and GetMonitoringSection, and lists it as a child after the base children. Its static descriptor
 * fixes CCLD coupling, the custom-sensor family and the block's node type. The monitoring section
 * keeps its scalar data entity in step with the input channel's physical quantity whenever the
 * parent chain changes, and blocks saving while that quantity is missing. Neither persistence
 * definition adds properties; both chain to the base quasi-static definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Factory;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.CustomQuasiStatic
{
    /// <inheritdoc />
    public class XmxCustomQuasiStaticProcessingBlock : XmxQuasiStaticProcessingBlock
    {
        /// <summary>
        /// Persistence definition
        /// </summary>
        public static readonly PersistedElementDefinition<XmxCustomQuasiStaticProcessingBlock> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider
            .XmxCustomQuasiStaticProcessingBlock;

        /// <summary>
        /// Static processing block descriptor.
        /// </summary>
        public static readonly SingleChannelProcessingBlockDescriptor Descriptor;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        /// <summary>
        /// The monitoring configuration section.
        /// </summary>
        public new XmxCustomQuasiStaticProcessingBlockMonitoringSection Monitoring
        {
            // The cast throws if base.Monitoring holds another section type; values assigned
            // through this property's setter are of this type and always cast back.
            get => (XmxCustomQuasiStaticProcessingBlockMonitoringSection)base.Monitoring;
            set => base.Monitoring = value;
        }

        /// <inheritdoc />
        public override SignalCoupling Coupling => Descriptor.Coupling;

        /// <summary>
        /// Constructor.
        /// </summary>
        public XmxCustomQuasiStaticProcessingBlock()
        {
            // Only this constructor creates the section; the Guid constructor used for
            // deserialization does not set Monitoring here.
            Monitoring = new XmxCustomQuasiStaticProcessingBlockMonitoringSection();
        }

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        /// <param name="id">The node id</param>
        public XmxCustomQuasiStaticProcessingBlock(Guid id) : base(id)
        {
        }

        /// <inheritdoc />
        public override IXmxMonitoringConfigurationSection GetMonitoringSection()
        {
            return Monitoring;
        }

        /// <summary>
        /// Returns the children of this configuration node.
        /// </summary>
        /// <param name="children"></param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            // The monitoring section is appended after the base children, so it comes last in the
            // list.
            children.Add(Monitoring);
        }

        static XmxCustomQuasiStaticProcessingBlock()
        {
            // The empty property array means this type persists nothing beyond the chained
            // quasi-static definition, and stored nodes are rebuilt through the Guid constructor.
            PersistanceDefinition = new PersistedElementDefinition<XmxCustomQuasiStaticProcessingBlock>(
                "XMX.CustomQuasiStaticProcessingBlock", new ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmxCustomQuasiStaticProcessingBlock>[]
                {
                },
                id => new XmxCustomQuasiStaticProcessingBlock(id),
                XmxQuasiStaticProcessingBlock.PersistanceDefinition);

            // The descriptor is shared by all instances and also supplies Coupling, so every
            // custom quasi-static block reports CCLD coupling.
            Descriptor = new SingleChannelProcessingBlockDescriptor(
                Localization.Packages.Vm600.ProcessingBlocks.QuasiStaticCustomProcessingBlock_Name,
                ProcessingBlockFamilies.CustomSensor,
                new Uri("mosa://00000010/Image/vm600xmx-custom-quasi-static.svg"), SignalCoupling.Ccld,
                XmxConfigurationNodeTypeProvider.XmxCustomQuasiStaticProcessingBlock, true);
        }
    }

    /// <inheritdoc cref="XmxQuasiStaticProcessingBlockMonitoringSection" />
    public class XmxCustomQuasiStaticProcessingBlockMonitoringSection : XmxQuasiStaticProcessingBlockMonitoringSection
    {
        /// <summary>
        /// Persistence definition
        /// </summary>
        public static readonly PersistedElementDefinition<XmxCustomQuasiStaticProcessingBlockMonitoringSection>
            PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider
            .XmxCustomQuasiStaticProcessingBlockMonitoringSection;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Constructor
        /// </summary>
        public XmxCustomQuasiStaticProcessingBlockMonitoringSection()
        {
        }

        public XmxCustomQuasiStaticProcessingBlockMonitoringSection(Guid id) : base(id)
        {
        }

        /// <inheritdoc />
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are passed into the new set alongside this type's rules, so the
            // not-null check is added to them rather than replacing them.
            var baseRules = base.GetValidationRules();
            // Saving fails while the data entity's physical quantity is null; the getter reaches
            // DataEntity.DomainParameters without its own null check.
            var rules = new List<IValidationRule>
            {
                new IsNotNullValidationRule<XmxCustomQuasiStaticProcessingBlockMonitoringSection, PhysicalQuantity>(
                    ValidationResultLevel.SavingError, e => e.DataEntity.DomainParameters.PhysicalQuantity)
            };

            return new ValidationRuleSet(GetType(), rules, baseRules);
        }

        /// <inheritdoc />
        public override void HandleParentChainChanged()
        {
            // Base handling runs first, so InputChannel reflects the new parent chain before it is
            // read.
            base.HandleParentChainChanged();

            // With no input channel, or a channel without a physical quantity, the data entity is
            // left untouched.
            if (InputChannel?.PhysicalQuantity != null)
            {
                // For a quantity Q the parameters hold Q and a zero value in Q's default unit;
                // they are built once and used by both branches below.
                var parameters =
                    new DcDomainParameters(InputChannel.PhysicalQuantity,
                        new PhysicalValue(0, InputChannel.PhysicalQuantity.DefaultUnit));

                // A missing entity is created from these parameters with automatic naming on; its
                // quantity then matches the channel, so the next check leaves it alone.
                if (DataEntity == null)
                {
                    var dataEntity = new XmxScalarDomainDataEntity(parameters) {IsAutoNaming = true};
                    DataEntity = dataEntity;
                }

                // An existing entity whose quantity differs from the channel's, for example after
                // the channel's quantity changed, receives the newly built parameters; a matching
                // quantity keeps the current parameters.
                if (!DataEntity.DomainParameters.PhysicalQuantity.Equals(InputChannel.PhysicalQuantity))
                {
                    DataEntity.DomainParameters = parameters;
                }
            }
        }

        static XmxCustomQuasiStaticProcessingBlockMonitoringSection()
        {
            // No properties of its own; stored sections are rebuilt through the Guid constructor
            // and the base section definition handles inherited data.
            PersistanceDefinition = new PersistedElementDefinition<XmxCustomQuasiStaticProcessingBlockMonitoringSection>(
                "XMX.CustomQuasiStaticMonitoringSection", new ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmxCustomQuasiStaticProcessingBlockMonitoringSection>[]
                {
                },
                id => new XmxCustomQuasiStaticProcessingBlockMonitoringSection(id),
                XmxQuasiStaticProcessingBlockMonitoringSection.PersistanceDefinition);
        }
    }
}
