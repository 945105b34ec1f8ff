/*
 * Wraps a DmsXtranNbProcessingBlock as a configurator graph node and exposes its settings as named
 * bindable properties. Each string constant is a property key. RegisterProperties creates one
 * private property object per key, and each object reads and writes one member of the wrapped
 * block, either directly or through its MainPath. RegisterDependencies then pairs the speed
 * reference and points-per-rotation keys with the exponential-average key. Both overrides call the
 * base first, so inherited registrations are in place before these are added.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils;

#pragma warning disable 1591

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.GraphNodes
{
    /// <summary>
    /// The type argument fixes the wrapped block type, so every nested property gets a
    /// DmsXtranNbProcessingBlock in GetValue and SetValue without casts.
    /// </summary>
    internal class NbProcessingBlockGraphNode : DmsXtranProcessingBlockGraphNode<DmsXtranNbProcessingBlock>
    {
        #region Public Constants

        /// <summary>
        /// These keys go both to the property constructors and to RegisterDependency. A key used in
        /// a dependency refers to the same property only if the two strings match exactly, so
        /// rename both together.
        /// </summary>
        public const string INPUT_CHANNEL = "InputChannel";
        public const string SPEED_REFERENCE = "ReferenceSpeed";
        public const string BANDWIDTH = "Bandwidth";

        /// <summary>
        /// POINTS_PER_ROTATION is bound by a read-only property, so the block's value can be shown
        /// but not written through it.
        /// </summary>
        public const string SPEED_LIMIT_MIN = "SpeedLimitMin";
        public const string SPEED_LIMIT_MAX = "SpeedLimitMax";
        public const string POINTS_PER_ROTATION = "PointsPerRotation";

        /// <summary>
        /// Keys prefixed MAIN_PATH map to members reached through the block's MainPath, including
        /// its optional Waveform and Spectrum sub-objects.
        /// </summary>
        public const string MAIN_PATH_WAVEFORM_NAME = "MainPathWaveformName";
        public const string MAIN_PATH_WAVEFORM_IS_DISABLED = "MainPathWaveformIsDisabled";
        public const string MAIN_PATH_SPECTRUM_NAME = "MainPathSpectrumName";
        public const string MAIN_PATH_SPECTRUM_IS_DISABLED = "MainPathSpectrumIsDisabled";
        public const string MAIN_PATH_SPECTRUM_INTEGRATED_PHYSICAL_QUANTITY = "MainPathSpectrumIntegratedPhysicalQuantity";
        public const string MAIN_PATH_FFT_LINE_COUNT = "MainPathFftLineCount";
        public const string MAIN_PATH_FFT_WINDOW_FUNCTION = "MainPathFftWindowFunction";
        public const string MAIN_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER = "MainPathFftSpectrumExponentialAverageNumber";
        public const string MAIN_PATH_WAVEFORM_AVERAGING = "MainPathWaveformAveraging";
        #endregion Public Constants
        #region Construction

        public NbProcessingBlockGraphNode(DmsXtranNbProcessingBlock serverProcessingBlock)
            : base(serverProcessingBlock)
        {
        }
        #endregion Construction
        #region Protected methods
        /// <summary>
        /// Adds fifteen properties, one per key constant above, each built with this node and its
        /// key.
        /// </summary>
        protected override void RegisterProperties()
        {
            // Runs the base registration first, so inherited properties exist before the fifteen
            // local ones are added.
            base.RegisterProperties();
            RegisterProperty(new InputChannelProperty(this));
            RegisterProperty(new SpeedReferenceProperty(this));
            RegisterProperty(new BandwidthProperty(this));
            RegisterProperty(new SpeedLimitMinProperty(this));
            RegisterProperty(new SpeedLimitMaxProperty(this));
            RegisterProperty(new PointsPerRotationProperty(this));
            RegisterProperty(new MainPathWaveformNameProperty(this));
            RegisterProperty(new MainPathWaveformIsDisabledProperty(this));
            RegisterProperty(new MainPathSpectrumNameProperty(this));
            RegisterProperty(new MainPathSpectrumIsDisabledProperty(this));
            RegisterProperty(new MainPathSpectrumIntegratedPhysicalQuantityProperty(this));
            RegisterProperty(new MainPathWaveformAveragingProperty(this));
            RegisterProperty(new MainPathFftLineCountProperty(this));
            RegisterProperty(new MainPathFftWindowFunctionProperty(this));
            RegisterProperty(new MainPathFftSpectrumExponentialAverageNumberProperty(this));
        }

        /// <summary>
        /// Each call takes the speed reference or points-per-rotation key first and the
        /// exponential-average key second.
        /// </summary>
        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();
            // Both calls name MAIN_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER second, so that
            // one key is paired with two different keys.
            RegisterDependency(SPEED_REFERENCE, MAIN_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER);
            RegisterDependency(POINTS_PER_ROTATION, MAIN_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER);

        }
        #endregion Protected methods

        #region BindableProperty classes
        /// <summary>
        /// Direct pass-through: GetValue returns the block's InputChannel and SetValue assigns it
        /// with no null or range check, so whatever the binding supplies is stored as is.
        /// </summary>
        private class InputChannelProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, DmsXtranDynamicInputChannel>
        {
            public InputChannelProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, INPUT_CHANNEL) { }
            protected override DmsXtranDynamicInputChannel GetValue(DmsXtranNbProcessingBlock node) { return node.InputChannel; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, DmsXtranDynamicInputChannel value) { node.InputChannel = value; }
        }

        private class SpeedReferenceProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, DmsXtranScalarDataEntity>
        {
            public SpeedReferenceProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, SPEED_REFERENCE) { }
            protected override DmsXtranScalarDataEntity GetValue(DmsXtranNbProcessingBlock node) { return node.SpeedReference; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, DmsXtranScalarDataEntity value) { node.SpeedReference = value; }
        }

        /// <summary>
        /// Bandwidth and the two speed limit properties below pass PhysicalValue objects to and
        /// from the block unchanged.
        /// </summary>
        private class BandwidthProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, PhysicalValue>
        {
            public BandwidthProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, BANDWIDTH) { }
            protected override PhysicalValue GetValue(DmsXtranNbProcessingBlock node) { return node.Bandwidth; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, PhysicalValue value) { node.Bandwidth = value; }
        }

        private class SpeedLimitMinProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, PhysicalValue>
        {
            public SpeedLimitMinProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, SPEED_LIMIT_MIN) { }
            protected override PhysicalValue GetValue(DmsXtranNbProcessingBlock node) { return node.SpeedLimitMin; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, PhysicalValue value) { node.SpeedLimitMin = value; }
        }

        private class SpeedLimitMaxProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, PhysicalValue>
        {
            public SpeedLimitMaxProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, SPEED_LIMIT_MAX) { }
            protected override PhysicalValue GetValue(DmsXtranNbProcessingBlock node) { return node.SpeedLimitMax; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, PhysicalValue value) { node.SpeedLimitMax = value; }
        }

        /// <summary>
        /// Derives from the read-only base and overrides only GetValue, so the value comes from the
        /// block and there is no setter to write it back.
        /// </summary>
        private class PointsPerRotationProperty :
            ReadonlyConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, int>
        {
            public PointsPerRotationProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, POINTS_PER_ROTATION) { }
            protected override int GetValue(DmsXtranNbProcessingBlock node) { return node.PointsPerRotation; }
        }
        private class MainPathWaveformNameProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, string>
        {
            public MainPathWaveformNameProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_WAVEFORM_NAME) { }
            /// <summary>
            /// Waveform may be null, in which case the name reads as an empty string instead of
            /// throwing. MainPath itself is dereferenced without a check, so it must be non-null.
            /// </summary>
            protected override string GetValue(DmsXtranNbProcessingBlock node)
            {
                if (node.MainPath.Waveform != null)
                    return node.MainPath.Waveform.Name;
                return string.Empty;
            }
            /// <summary>
            /// When Waveform is null the assignment is dropped without notice. A read right after
            /// setting "X" then still returns an empty string, not "X".
            /// </summary>
            protected override void SetValue(DmsXtranNbProcessingBlock node, string value)
            {
                if (node.MainPath.Waveform != null)
                    node.MainPath.Waveform.Name = value;
            }
        }

        private class MainPathWaveformIsDisabledProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, bool>
        {
            public MainPathWaveformIsDisabledProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_WAVEFORM_IS_DISABLED) { }
            /// <summary>
            /// The short-circuit &amp;&amp; returns false when Waveform is null, so a missing
            /// waveform reads as not disabled. IsDisabled is only read when the object exists.
            /// </summary>
            protected override bool GetValue(DmsXtranNbProcessingBlock node)
            {
                return node.MainPath.Waveform != null && node.MainPath.Waveform.IsDisabled;
            }
            /// <summary>
            /// Same null guard as the name setter: setting true with no Waveform has no effect, and
            /// the getter keeps returning false.
            /// </summary>
            protected override void SetValue(DmsXtranNbProcessingBlock node, bool value)
            {
                if (node.MainPath.Waveform != null)
                    node.MainPath.Waveform.IsDisabled = value;
            }
        }
        private class MainPathSpectrumNameProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, string>
        {
            public MainPathSpectrumNameProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_SPECTRUM_NAME) { }
            /// <summary>
            /// Mirrors the waveform name property for the Spectrum sub-object: null reads as
            /// string.Empty and writes are ignored.
            /// </summary>
            protected override string GetValue(DmsXtranNbProcessingBlock node)
            {
                if (node.MainPath.Spectrum != null)
                    return node.MainPath.Spectrum.Name;
                return string.Empty;
            }
            protected override void SetValue(DmsXtranNbProcessingBlock node, string value)
            {
                if (node.MainPath.Spectrum != null)
                    node.MainPath.Spectrum.Name = value;
            }
        }

        private class MainPathSpectrumIsDisabledProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, bool>
        {
            public MainPathSpectrumIsDisabledProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_SPECTRUM_IS_DISABLED) { }
            /// <summary>
            /// False when Spectrum is null, by the same short-circuit as the waveform flag.
            /// </summary>
            protected override bool GetValue(DmsXtranNbProcessingBlock node)
            {
                return node.MainPath.Spectrum != null && node.MainPath.Spectrum.IsDisabled;
            }
            protected override void SetValue(DmsXtranNbProcessingBlock node, bool value)
            {
                if (node.MainPath.Spectrum != null)
                    node.MainPath.Spectrum.IsDisabled = value;
            }
        }
        private class MainPathSpectrumIntegratedPhysicalQuantityProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, PhysicalQuantity>
        {
            public MainPathSpectrumIntegratedPhysicalQuantityProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_SPECTRUM_INTEGRATED_PHYSICAL_QUANTITY) { }
            /// <summary>
            /// Unlike the name and flag properties, this one and the MainPath properties after it
            /// have no null guard on a sub-object. They read and write members of MainPath
            /// directly.
            /// </summary>
            protected override PhysicalQuantity GetValue(DmsXtranNbProcessingBlock node) { return node.MainPath.SpectrumIntegratedPhysicalQuantity; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, PhysicalQuantity value) { node.MainPath.SpectrumIntegratedPhysicalQuantity = value; }
        }

        private class MainPathWaveformAveragingProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, int>
        {
            public MainPathWaveformAveragingProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_WAVEFORM_AVERAGING) { }
            /// <summary>
            /// The key MAIN_PATH_WAVEFORM_AVERAGING maps to WaveformAverageNumber. Key and member
            /// names differ, so search by key when tracing this property.
            /// </summary>
            protected override int GetValue(DmsXtranNbProcessingBlock node) { return node.MainPath.WaveformAverageNumber; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, int value) { node.MainPath.WaveformAverageNumber = value; }
        }
        private class MainPathFftLineCountProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, int>
        {
            public MainPathFftLineCountProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_FFT_LINE_COUNT) { }
            /// <summary>
            /// The integer passes through unchanged; this property makes no range check on the line
            /// count.
            /// </summary>
            protected override int GetValue(DmsXtranNbProcessingBlock node) { return node.MainPath.FftLineCount; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, int value) { node.MainPath.FftLineCount = value; }
        }
        private class MainPathFftWindowFunctionProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, DmsXtranWindowType>
        {
            public MainPathFftWindowFunctionProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_FFT_WINDOW_FUNCTION) { }
            protected override DmsXtranWindowType GetValue(DmsXtranNbProcessingBlock node) { return node.MainPath.FftWindowFunction; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, DmsXtranWindowType value)
            {
            }
        }
        private class MainPathFftSpectrumExponentialAverageNumberProperty :
            ConfiguratorGraphNodeBindableProperty<DmsXtranNbProcessingBlock, int>
        {
            /// <summary>
            /// This key appears second in both RegisterDependency calls. Its value is read and
            /// written directly on MainPath.
            /// </summary>
            public MainPathFftSpectrumExponentialAverageNumberProperty(BaseConfiguratorGraphNode<DmsXtranNbProcessingBlock> graphNode) : base(graphNode, MAIN_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER) { }
            protected override int GetValue(DmsXtranNbProcessingBlock node) { return node.MainPath.FftSpectrumExponentialAverageNumber; }
            protected override void SetValue(DmsXtranNbProcessingBlock node, int value) { node.MainPath.FftSpectrumExponentialAverageNumber = value; }
        }
        #endregion BindableProperty classes
    }
}
