/*
 * Exposes a DmsXtranAnalogOutput model to the configurator graph as a set of named bindable
 * properties and the links between them. RegisterProperties adds one nested property object per
 * exposed model member, and each object reads that member directly on the model. Each one also
 * writes it back, except the read-only ones. RegisterDependencies then pairs those properties
 * using the same string names. Those names are the state everything shares: the constants, the
 * name each property hands its base, and the keys in the dependency pairs must match character for
 * character. Both overrides call the base first, so anything the base class registers stays in
 * place alongside these entries.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

    /// <summary>
    /// Provides a graph node for DMS XTran analog output configuration.
    /// </summary>
    /// <seealso cref="ConfigurationNodeGraphNode{DmsXtranAnalogOutput}" />
    internal class DmsXtranAnalogOutputGraphNode : ConfigurationNodeGraphNode<DmsXtranAnalogOutput>
    {
        /// <summary>
        /// These names are the keys used by RegisterDependencies. Each one equals the nameof of
        /// its model member that the matching property passes to its
        /// base, and they have to stay equal for the dependencies to resolve.
        /// </summary>
        public const string IS_DISABLED = "IsDisabled";
        /// <summary>
        /// OUTPUT_ID appears in a single pair, as the second key next to ADVANCED_AC_INPUT_A.
        /// OutputIdProperty takes its name from nameof, so this literal must be kept equal to the
        /// model member name by hand.
        /// </summary>
        public const string OUTPUT_ID = "OutputId";
        public const string OUTPUT_TYPE = "OutputType";
        public const string DC_OUTPUT_BEHAVIOUR = "DcOutputBehaviour";
        public const string AC_INPUT = "AcInput";
        /// <summary>
        /// This value equals the model member name "AdvancedAcInputA".
        /// AdvancedAcInputAProperty registers under this constant, so the dependencies above must
        /// use the constant rather than nameof on the model member.
        /// </summary>
        public const string ADVANCED_AC_INPUT_A = "AdvancedAcInputA";
        public const string DC_INPUT = "DcInput";
        public const string SIGNAL_TRANSMISSION_MODE = "SignalTransmissionMode";
        public const string SENSITIVITY_ELECTRICAL_VALUE = "SensitivityElectricalValue";
        public const string SENSITIVITY_PHYSICAL_UNIT = "SensitivityPhysicalUnit";
        public const string OFFSET = "Offset";
        public const string PHYSICAL_QUANTITY = "PhysicalQuantity";
        public const string OUTPUT_SCALING_MODE = "OutputScalingMode";
        public const string MINIMUM = "Minimum";
        public const string MAXIMUM = "Maximum";

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranAnalogOutputGraphNode" /> class.
        /// </summary>
        /// <param name="analogOutput">The analog output.</param>
        public DmsXtranAnalogOutputGraphNode(DmsXtranAnalogOutput analogOutput)
            : base(analogOutput)
        {
        }

        /// <summary>
        /// Registers the properties.
        /// </summary>
        protected override void RegisterProperties()
        {
            // Runs the base registration before the fifteen entries below, so the base class's own
            // properties stay registered alongside them.
            base.RegisterProperties();

            // Each nested property receives this node, which its constructor accepts as a
            // BaseConfiguratorGraphNode<DmsXtranAnalogOutput>.
            this.RegisterProperty(new IsDisabledProperty(this));
            this.RegisterProperty(new OutputIdProperty(this));
            this.RegisterProperty(new OutputTypeProperty(this));
            this.RegisterProperty(new DcOutputBehaviourProperty(this));
            this.RegisterProperty(new AcInputProperty(this));
            // This is the only property whose registered name comes from a constant instead of
            // nameof. Its string is still "AdvancedAcInputA", so the dependency keys below resolve
            // to it.
            this.RegisterProperty(new AdvancedAcInputAProperty(this));
            this.RegisterProperty(new DcInputProperty(this));
            // This and PhysicalQuantityProperty derive from the read-only base class and define
            // only GetValue, so neither has a SetValue that writes back to the model.
            this.RegisterProperty(new SignalTransmissionModeProperty(this));
            this.RegisterProperty(new SensitivityElectricalValueProperty(this));
            this.RegisterProperty(new SensitivityPhysicalUnitProperty(this));
            this.RegisterProperty(new OffsetProperty(this));
            this.RegisterProperty(new OutputScalingModeProperty(this));
            this.RegisterProperty(new PhysicalQuantityProperty(this));
            this.RegisterProperty(new MinimumProperty(this));
            this.RegisterProperty(new MaximumProperty(this));
        }

        /// <summary>
        /// Registers the dependencies.
        /// </summary>
        protected override void RegisterDependencies()
        {
            // Runs the base dependencies first, so these ten pairs add to whatever the base class
            // links.
            base.RegisterDependencies();

            // Every key in these ten pairs names a property registered above. Read as a chain,
            // DC_INPUT is paired with DC_OUTPUT_BEHAVIOUR, that with ADVANCED_AC_INPUT_A, that
            // with IS_DISABLED, and that with OUTPUT_TYPE.
            this.RegisterDependency(IS_DISABLED, OUTPUT_TYPE);
            this.RegisterDependency(SIGNAL_TRANSMISSION_MODE, IS_DISABLED);
            // ADVANCED_AC_INPUT_A appears in seven of the ten pairs. It is the first key in this
            // call and the next three, and the second key in the three calls after them.
            this.RegisterDependency(ADVANCED_AC_INPUT_A, IS_DISABLED);
            this.RegisterDependency(ADVANCED_AC_INPUT_A, OUTPUT_TYPE);
            this.RegisterDependency(ADVANCED_AC_INPUT_A, OUTPUT_ID);
            this.RegisterDependency(ADVANCED_AC_INPUT_A, AC_INPUT);
            // DC_OUTPUT_BEHAVIOUR, MINIMUM and MAXIMUM each take ADVANCED_AC_INPUT_A as their
            // second key. That puts the advanced AC input on the far side of all three pairs.
            this.RegisterDependency(DC_OUTPUT_BEHAVIOUR, ADVANCED_AC_INPUT_A);
            this.RegisterDependency(MINIMUM, ADVANCED_AC_INPUT_A);
            this.RegisterDependency(MAXIMUM, ADVANCED_AC_INPUT_A);
            // DC_INPUT is paired only with DC_OUTPUT_BEHAVIOUR, so it connects to
            // ADVANCED_AC_INPUT_A only through that intermediate name.
            this.RegisterDependency(DC_INPUT, DC_OUTPUT_BEHAVIOUR);
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.IsDisabled" />.
        /// </summary>
        private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, bool>
        {
            /// <summary>
            /// nameof yields the plain string "IsDisabled", which equals IS_DISABLED. That equality
            /// is what lets the IS_DISABLED key used in three dependency pairs find this property.
            /// </summary>
            public IsDisabledProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.IsDisabled))
            {
            }

            /// <summary>
            /// GetValue and SetValue read and assign the model member directly with no conversion,
            /// so the bool that arrives from the binding is stored as is.
            /// </summary>
            protected override bool GetValue(DmsXtranAnalogOutput node) => node.IsDisabled;

            protected override void SetValue(DmsXtranAnalogOutput node, bool value) => node.IsDisabled = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.OutputScalingMode" />.
        /// </summary>
        private class OutputScalingModeProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, DmsXtranOutputScalingMode>
        {
            /// <summary>
            /// Registers as "OutputScalingMode"; the name is used here and by OUTPUT_SCALING_MODE,
            /// but no dependency pair above names it.
            /// </summary>
            public OutputScalingModeProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.OutputScalingMode))
            {
            }

            protected override DmsXtranOutputScalingMode GetValue(DmsXtranAnalogOutput node) => node.OutputScalingMode;

            protected override void SetValue(DmsXtranAnalogOutput node, DmsXtranOutputScalingMode value) => node.OutputScalingMode = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.OutputId" />.
        /// </summary>
        private class OutputIdProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, int>
        {
            public OutputIdProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.OutputId))
            {
            }

            /// <summary>
            /// OutputId is an int copied to and from the model with no range handling in this
            /// class.
            /// </summary>
            protected override int GetValue(DmsXtranAnalogOutput node) => node.OutputId;

            protected override void SetValue(DmsXtranAnalogOutput node, int value) => node.OutputId = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.OutputType" />.
        /// </summary>
        private class OutputTypeProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, DmsXtranAnalogOutputType>
        {
            /// <summary>
            /// Passes the name positionally instead of with the name: label that the other
            /// properties use. The string is the same nameof result, "OutputType", matching
            /// OUTPUT_TYPE, which two dependency pairs use as their second key.
            /// </summary>
            public OutputTypeProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, nameof(DmsXtranAnalogOutput.OutputType))
            {
            }

            protected override DmsXtranAnalogOutputType GetValue(DmsXtranAnalogOutput node) => node.OutputType;

            protected override void SetValue(DmsXtranAnalogOutput node, DmsXtranAnalogOutputType value) => node.OutputType = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.DcOutputBehaviour" />.
        /// </summary>
        private class DcOutputBehaviourProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, DmsXtranDcOutputBehaviour>
        {
            public DcOutputBehaviourProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.DcOutputBehaviour))
            {
            }

            /// <summary>
            /// DmsXtranDcOutputBehaviour values pass through unchanged, and the name
            /// "DcOutputBehaviour" links this property to both DC_INPUT and ADVANCED_AC_INPUT_A.
            /// </summary>
            protected override DmsXtranDcOutputBehaviour GetValue(DmsXtranAnalogOutput node) => node.DcOutputBehaviour;

            protected override void SetValue(DmsXtranAnalogOutput node, DmsXtranDcOutputBehaviour value) => node.DcOutputBehaviour = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.AcInput" />.
        /// </summary>
        private class AcInputProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, IDmsXtranProcessedWaveform>
        {
            /// <summary>
            /// AcInput and AdvancedAcInputA share the type IDmsXtranProcessedWaveform, but they are
            /// bound to separate model members and registered under separate names.
            /// </summary>
            public AcInputProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.AcInput))
            {
            }

            protected override IDmsXtranProcessedWaveform GetValue(DmsXtranAnalogOutput node) => node.AcInput;

            /// <summary>
            /// Assigns the reference the binding supplies, so the model holds that same waveform
            /// object afterwards.
            /// </summary>
            protected override void SetValue(DmsXtranAnalogOutput node, IDmsXtranProcessedWaveform value) => node.AcInput = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.AdvancedAcInputA" />.
        /// </summary>
        private class AdvancedAcInputAProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, IDmsXtranProcessedWaveform>
        {
            /// <summary>
            /// Taking the constant here means the registered name and the seven dependency keys
            /// come from one definition, so they cannot drift apart.
            /// </summary>
            public AdvancedAcInputAProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, ADVANCED_AC_INPUT_A)
            {
            }

            protected override IDmsXtranProcessedWaveform GetValue(DmsXtranAnalogOutput node) => node.AdvancedAcInputA;

            /// <summary>
            /// Assigns AdvancedAcInputA only; AcInput is left as it is, even though the two are
            /// paired in the dependencies.
            /// </summary>
            protected override void SetValue(DmsXtranAnalogOutput node, IDmsXtranProcessedWaveform value) => node.AdvancedAcInputA = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.DcInput" />.
        /// </summary>
        private class DcInputProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, IDmsScalarComponent>
        {
            /// <summary>
            /// DcInput is typed IDmsScalarComponent, unlike the two waveform-typed AC inputs, and
            /// it is bound to its own model member.
            /// </summary>
            public DcInputProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.DcInput))
            {
            }

            protected override IDmsScalarComponent GetValue(DmsXtranAnalogOutput node) => node.DcInput;

            protected override void SetValue(DmsXtranAnalogOutput node, IDmsScalarComponent value) => node.DcInput = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.SignalTransmissionMode" />.
        /// </summary>
        private class SignalTransmissionModeProperty : ReadonlyConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, SignalTransmissionMode>
        {
            /// <summary>
            /// Registers as "SignalTransmissionMode", the key whose single pair puts it beside
            /// IS_DISABLED.
            /// </summary>
            public SignalTransmissionModeProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.SignalTransmissionMode))
            {
            }

            /// <summary>
            /// The value is only read from the model; this class has no path for writing it.
            /// </summary>
            protected override SignalTransmissionMode GetValue(DmsXtranAnalogOutput node) => node.SignalTransmissionMode;
        }

        /// <summary>
        /// Model property <see cref="AnalogOutput.SensitivityElectricalValue" />.
        /// </summary>
        private class SensitivityElectricalValueProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, PhysicalValue>
        {
            /// <summary>
            /// nameof on AnalogOutput gives only the final member name,
            /// "SensitivityElectricalValue", not a qualified one. The registered name therefore
            /// matches the member reached through DmsXtranAnalogOutput.
            /// </summary>
            public SensitivityElectricalValueProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(AnalogOutput.SensitivityElectricalValue))
            {
            }

            protected override PhysicalValue GetValue(DmsXtranAnalogOutput node) => node.SensitivityElectricalValue;

            protected override void SetValue(DmsXtranAnalogOutput node, PhysicalValue value) => node.SensitivityElectricalValue = value;
        }

        /// <summary>
        /// Model property <see cref="AnalogOutput.SensitivityPhysicalUnit" />.
        /// </summary>
        private class SensitivityPhysicalUnitProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, ch.AlraBex.Lantaria.Unit>
        {
            /// <summary>
            /// Unit is written with its full namespace, so it resolves to ch.AlraBex.Lantaria.Unit
            /// regardless of the using directives above.
            /// </summary>
            public SensitivityPhysicalUnitProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(AnalogOutput.SensitivityPhysicalUnit))
            {
            }

            protected override ch.AlraBex.Lantaria.Unit GetValue(DmsXtranAnalogOutput node) => node.SensitivityPhysicalUnit;

            /// <summary>
            /// The unit is assigned separately from SensitivityElectricalValue, so this class never
            /// changes the two together.
            /// </summary>
            protected override void SetValue(DmsXtranAnalogOutput node, ch.AlraBex.Lantaria.Unit value) => node.SensitivityPhysicalUnit = value;
        }

        /// <summary>
        /// Model property <see cref="AnalogOutput.Offset" />.
        /// </summary>
        private class OffsetProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, PhysicalValue>
        {
            /// <summary>
            /// Registers as "Offset", which equals OFFSET, taken through nameof on AnalogOutput
            /// like the sensitivity properties.
            /// </summary>
            public OffsetProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(AnalogOutput.Offset))
            {
            }

            protected override PhysicalValue GetValue(DmsXtranAnalogOutput node) => node.Offset;

            protected override void SetValue(DmsXtranAnalogOutput node, PhysicalValue value) => node.Offset = value;
        }

        /// <summary>
        /// Model property <see cref="AnalogOutput.PhysicalQuantity" />.
        /// </summary>
        private class PhysicalQuantityProperty : ReadonlyConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, PhysicalQuantity>
        {
            /// <summary>
            /// Read-only like SignalTransmissionModeProperty. nameof on AnalogOutput yields
            /// "PhysicalQuantity", which equals PHYSICAL_QUANTITY.
            /// </summary>
            public PhysicalQuantityProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(AnalogOutput.PhysicalQuantity))
            {
            }

            protected override PhysicalQuantity GetValue(DmsXtranAnalogOutput node) => node.PhysicalQuantity;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.Minimum" />.
        /// </summary>
        private class MinimumProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, PhysicalValue>
        {
            /// <summary>
            /// Minimum and Maximum are separate properties, each set on its own, and both are
            /// paired with ADVANCED_AC_INPUT_A as the second key.
            /// </summary>
            public MinimumProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.Minimum))
            {
            }

            protected override PhysicalValue GetValue(DmsXtranAnalogOutput node) => node.Minimum;

            /// <summary>
            /// Stores the PhysicalValue as given; this class compares it with nothing else, Maximum
            /// included.
            /// </summary>
            protected override void SetValue(DmsXtranAnalogOutput node, PhysicalValue value) => node.Minimum = value;
        }

        /// <summary>
        /// Model property <see cref="DmsXtranAnalogOutput.Maximum" />.
        /// </summary>
        private class MaximumProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAnalogOutput, PhysicalValue>
        {
            /// <summary>
            /// Registers as "Maximum", which equals MAXIMUM, the key used in its single dependency
            /// pair.
            /// </summary>
            public MaximumProperty(BaseConfiguratorGraphNode<DmsXtranAnalogOutput> graphNode)
                : base(graphNode, name: nameof(DmsXtranAnalogOutput.Maximum))
            {
            }

            protected override PhysicalValue GetValue(DmsXtranAnalogOutput node) => node.Maximum;

            protected override void SetValue(DmsXtranAnalogOutput node, PhysicalValue value) => node.Maximum = value;
        }
    }
}
