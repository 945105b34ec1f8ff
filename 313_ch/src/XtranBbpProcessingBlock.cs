/*
 * Exposes the settings of a DmsXtranBbpProcessingBlock as bindable properties of a configurator
 * graph node. The constructor hands the server block to the base class. The RegisterProperties and
 * RegisterDependencies overrides each call the base version first and then add this block's
 * entries. Each private nested class is a stateless adapter with three parts: its constructor
 * gives the base a label from StringTable, GetValue reads one member of the block, and SetValue
 * writes that same member. The member is reached directly, through MainPath, or through
 * SecondaryPath and its Waveform or Spectrum. The public string constants name the same settings
 * as keys.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// The generic argument fixes the node type, so every nested adapter's GetValue and SetValue
/// receive a DmsXtranBbpProcessingBlock and need no casts.
/// </summary>
class XtranBbpProcessingBlock : DmsXtranProcessingBlockGraphNode<DmsXtranBbpProcessingBlock>
{
    /// <summary>
    /// nameof is evaluated at compile time, so this key is "InputChannel" and follows a rename of
    /// that property. Every other key below is a plain literal and keeps its text if a member is
    /// renamed.
    /// </summary>
    public const string INPUT_CHANNEL = nameof(DmsXtranBbpProcessingBlock.InputChannel);
    /// <summary>
    /// This is a literal, not a nameof. Its text differs from the SpeedReference member that the
    /// Source adapter reads and writes.
    /// </summary>
    public const string SPEED_REFERENCE = "ReferenceSpeed";

    /// <summary>
    /// The main-path keys form three groups. High-pass and low-pass each have an enable flag, a
    /// cut-off frequency, a transition bandwidth slope and a cut-off attenuation. The notch has an
    /// enable flag and a single value.
    /// </summary>
    public const string MAIN_PATH_HIGH_PASS_ENABLED = "MainPathHighPassEnabled";
    public const string MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY = "MainPathHighPassCutOffFrequency";
    public const string MAIN_PATH_HIGH_PASS_TRANSITION_BANDWIDTH_SLOPE = "MainPathHighPassTransitionBandwidthSlope";
    public const string MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY_ATTENUATION = "MainPathHighPassCutOffFrequencyAttenuation";
    public const string MAIN_PATH_LOW_PASS_ENABLED = "MainPathLowPassEnabled";
    public const string MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY = "MainPathLowPassCutOffFrequency";
    public const string MAIN_PATH_LOW_PASS_TRANSITION_BANDWIDTH_SLOPE = "MainPathLowPassTransitionBandwidthSlope";
    public const string MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY_ATTENUATION = "MainPathLowPassCutOffFrequencyAttenuation";
    public const string MAIN_PATH_NOTCH_ENABLED = "MainPathNotchEnabled";
    public const string MAIN_PATH_NOTCH = "MainPathNotch";
    
    /// <summary>
    /// The secondary-path keys cover the low-pass frequency, a path-wide disable flag, FFT
    /// settings, waveform and spectrum outputs, and a band-rejection filter.
    /// </summary>
    public const string SECONDARY_PATH_LOW_PASS_FILTER_FREQUENCY = "SecondaryPathLowPassFilterFrequency";
    /// <summary>
    /// The sense is inverted compared with the main-path flags: true turns the secondary path off.
    /// </summary>
    public const string SECONDARY_PATH_IS_DISABLED = "SecondaryPathIsDisabled";
    public const string SECONDARY_PATH_FFT_LINE_COUNT = "SecondaryPathFftLineCount";
    public const string SECONDARY_PATH_WAVEFORM_NAME = "SecondaryPathWaveformName";
    /// <summary>
    /// The constant's name says STATE, but its text ends in IsDisabled, matching
    /// SecondaryPathWaveformIsDisabled, where true means disabled.
    /// </summary>
    public const string SECONDARY_PATH_WAVEFORM_STATE = "SecondaryPathWaveformIsDisabled";
    public const string SECONDARY_PATH_SPECTRUM_NAME = "SecondaryPathSpectrumName";
    /// <summary>
    /// As with the waveform key, the text carries the IsDisabled sense: true means the spectrum
    /// output is disabled.
    /// </summary>
    public const string SECONDARY_PATH_SPECTRUM_STATE = "SecondaryPathSpectrumIsDisabled";
    public const string SECONDARY_PATH_FFT_WINDOW_FUNCTION = "SecondaryPathFftWindowFunction";
    public const string SECONDARY_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER = "SecondaryPathFftSpectrumExponentialAverageNumber";
    /// <summary>
    /// The start and stop keys that follow give the two edges of the rejected band.
    /// </summary>
    public const string SECONDARY_PATH_BAND_REJECTION_ENABLED = "SecondaryPathBandRejectionEnabled";
    public const string SECONDARY_PATH_BAND_REJECTION_BAND_START = "SecondaryPathBandRejectionBandStart";
    public const string SECONDARY_PATH_BAND_REJECTION_BAND_STOP = "SecondaryPathBandRejectionBandStop";


    /// <summary>
    /// No state is kept here. The server block goes to the base, and the adapters reach it only
    /// through the node argument they are handed.
    /// </summary>
    public XtranBbpProcessingBlock(DmsXtranBbpProcessingBlock serverProcessingBlock) : base(serverProcessingBlock)
    {
    }

    /// <summary>
    /// Every adapter is constructed with this instance. This works because the class derives,
    /// through DmsXtranProcessingBlockGraphNode, from the BaseConfiguratorGraphNode type that the
    /// adapters' constructors take.
    /// </summary>
    protected override void RegisterProperties()
    {
        // Calling the base first keeps whatever properties the base registers, and this block's
        // properties come after them.
        base.RegisterProperties();
        // The calls run in source order, so the input channel and speed reference are registered
        // before the main-path filter settings.
        RegisterProperty(new SpecificNode(this));
        RegisterProperty(new Source(this));
        RegisterProperty(new MainPathHighPassIsEnabled(this));
        RegisterProperty(new MainPathHighPassCutOffFrequency(this));
        RegisterProperty(new MainPathHighPassTransitionBandwidthSlope(this));
        RegisterProperty(new MainPathHighPassCutOffFrequencyAttenuation(this));
        RegisterProperty(new MainPathLowPassIsEnabled(this));
        RegisterProperty(new MainPathLowPassCutOffFrequency(this));
        RegisterProperty(new MainPathLowPassTransitionBandwidthSlope(this));
        RegisterProperty(new MainPathLowPassCutOffFrequencyAttenuation(this));
        RegisterProperty(new MainPathNotchIsEnabled(this));
        RegisterProperty(new MainPathNotch(this));
        // This registration order differs from the constant declarations. The disabled flag comes
        // before the low-pass frequency, and the waveform name comes before the FFT line count.
        RegisterProperty(new SecondaryPathIsDisabled(this));
        RegisterProperty(new SecondaryPathLowPassFilterFrequency(this));
        RegisterProperty(new SecondaryPathWaveformName(this));
        RegisterProperty(new SecondaryPathFftLineCount(this));
        RegisterProperty(new SecondaryPathWaveformIsDisabled(this));
        RegisterProperty(new SecondaryPathSpectrumName(this));
        RegisterProperty(new SecondaryPathSpectrumIsDisabled(this));
        RegisterProperty(new SecondaryPathFftWindowFunction(this));
        RegisterProperty(new SecondaryPathFftSpectrumExponentialAverageNumber(this));
        RegisterProperty(new SecondaryPathBandRejectionIsEnabled(this));
        RegisterProperty(new SecondaryPathBandRejectionBandStart(this));
        RegisterProperty(new SecondaryPathBandRejectionBandStop(this));
    }

    /// <summary>
    /// The base dependencies are kept, and exactly one further pair is added.
    /// </summary>
    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();
        // Both arguments are StringTable entries looked up by number. The first entry is passed as
        // the first argument of the pair.
        RegisterDependency(StringTable.Get(50807), StringTable.Get(50824));
    }

    /// <summary>
    /// Adapts the block's InputChannel, typed DmsXtranDynamicInputChannel, as a bindable property.
    /// Despite its class name, it touches nothing other than that member.
    /// </summary>
    private class SpecificNode : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, DmsXtranDynamicInputChannel>
    {
        /// <summary>
        /// The label passed to the base comes from the string table. No key constant is passed.
        /// </summary>
        public SpecificNode(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(50821))
        {
        }

        protected override DmsXtranDynamicInputChannel GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.InputChannel;
        }

        /// <summary>
        /// The value is assigned as given, with no null check or validation at this level.
        /// </summary>
        protected override void SetValue(DmsXtranBbpProcessingBlock node, DmsXtranDynamicInputChannel value)
        {
            node.InputChannel = value;
        }
    }

    /// <summary>
    /// Adapts the block's SpeedReference, a DmsXtranScalarDataEntity. The class name Source does
    /// not match the member it binds.
    /// </summary>
    private class Source : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, DmsXtranScalarDataEntity>
    {
        public Source(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock > graphNode) : base(graphNode, StringTable.Get(49216))
        {
        }

        protected override DmsXtranScalarDataEntity GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SpeedReference;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, DmsXtranScalarDataEntity value)
        {
            node.SpeedReference = value;
        }
    }
    
    
    /// <summary>
    /// The first of three boolean enable flags on MainPath. The high-pass, low-pass and notch flags
    /// follow the same read-and-write pattern.
    /// </summary>
    private class MainPathHighPassIsEnabled : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, bool>
    {
        public MainPathHighPassIsEnabled(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(57242))
        {
        }

        protected override bool GetValue(DmsXtranBbpProcessingBlock node)
        {
            // The access goes through node.MainPath. If MainPath were null, both the read and the
            // write would throw a NullReferenceException.
            return node.MainPath.HighPassEnabled;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, bool value)
        {
            node.MainPath.HighPassEnabled = value;
        }
    }

	/// <summary>
	/// Values are exchanged as PhysicalValue objects. This adapter performs no unit conversion or
	/// range check on the cut-off frequency.
	/// </summary>
	private class MainPathHighPassCutOffFrequency : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
        public MainPathHighPassCutOffFrequency(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(57218))
        {
        }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.HighPassCutOffFrequency;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.MainPath.HighPassCutOffFrequency = value;
        }
    }

	/// <summary>
	/// The slope is bound as a PhysicalValue independently of the cut-off frequency. Nothing here
	/// ties the two values together.
	/// </summary>
	private class MainPathHighPassTransitionBandwidthSlope : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
        public MainPathHighPassTransitionBandwidthSlope(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(57314))
        {
        }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.HighPassTransitionBandwidthSlope;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.MainPath.HighPassTransitionBandwidthSlope = value;
        }
    }

	/// <summary>
	/// The attenuation at the high-pass cut-off is read and written as a PhysicalValue. Its label
	/// uses a different string-table number range from the other high-pass entries.
	/// </summary>
	private class MainPathHighPassCutOffFrequencyAttenuation : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
        public MainPathHighPassCutOffFrequencyAttenuation(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(50791))
        {
        }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.HighPassCutOffFrequencyAttenuation;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.MainPath.HighPassCutOffFrequencyAttenuation = value;
        }
    }
    
    /// <summary>
    /// The low-pass enable flag is stored on MainPath, separately from its frequency. Turning the
    /// flag off here leaves the frequency, slope and attenuation values unchanged.
    /// </summary>
    private class MainPathLowPassIsEnabled : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, bool>
    {
        public MainPathLowPassIsEnabled(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55380))
        {
        }

        protected override bool GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.LowPassEnabled;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, bool value)
        {
            node.MainPath.LowPassEnabled = value;
        }
    }

	/// <summary>
	/// Binds the low-pass cut-off as a PhysicalValue. Setting it here does not change
	/// LowPassEnabled.
	/// </summary>
	private class MainPathLowPassCutOffFrequency : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
        public MainPathLowPassCutOffFrequency(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55477))
        {
        }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.LowPassCutOffFrequency;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.MainPath.LowPassCutOffFrequency = value;
        }
    }

	/// <summary>
	/// The low-pass counterpart of the high-pass slope adapter, bound to
	/// MainPath.LowPassTransitionBandwidthSlope.
	/// </summary>
	private class MainPathLowPassTransitionBandwidthSlope : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
        public MainPathLowPassTransitionBandwidthSlope(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(49256))
        {
        }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.LowPassTransitionBandwidthSlope;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.MainPath.LowPassTransitionBandwidthSlope = value;
        }
    }

	/// <summary>
	/// The low-pass counterpart of the high-pass attenuation adapter, bound to
	/// MainPath.LowPassCutOffFrequencyAttenuation.
	/// </summary>
	private class MainPathLowPassCutOffFrequencyAttenuation : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
        public MainPathLowPassCutOffFrequencyAttenuation(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(52839))
        {
        }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.LowPassCutOffFrequencyAttenuation;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.MainPath.LowPassCutOffFrequencyAttenuation = value;
        }
    }
    
    /// <summary>
    /// The notch flag and the notch value are separate members. Disabling the flag leaves the
    /// stored Notch value as it is.
    /// </summary>
    private class MainPathNotchIsEnabled : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, bool>
    {
        public MainPathNotchIsEnabled(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55444))
        {
        }

        protected override bool GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.NotchEnabled;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, bool value)
        {
            node.MainPath.NotchEnabled = value;
        }
    }

	/// <summary>
	/// Binds the single notch PhysicalValue on MainPath.
	/// </summary>
	private class MainPathNotch : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
        public MainPathNotch(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55545))
        {
        }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.MainPath.Notch;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.MainPath.Notch = value;
        }
    }

	
	/// <summary>
	/// The first adapter that goes through node.SecondaryPath instead of MainPath. A null
	/// SecondaryPath would make every secondary adapter throw.
	/// </summary>
	private class SecondaryPathLowPassFilterFrequency : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
        public SecondaryPathLowPassFilterFrequency(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55543))
        {
        }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.LowPassFilterFrequency;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.SecondaryPath.LowPassFilterFrequency = value;
        }
    }
    
    /// <summary>
    /// Binds the path-wide IsDisabled flag. Writing true disables the secondary path, whereas the
    /// main-path adapters write Enabled flags.
    /// </summary>
    private class SecondaryPathIsDisabled : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, bool>
    {
       public SecondaryPathIsDisabled(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55607))
        { }

        protected override bool GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.IsDisabled;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, bool value)
        {
            node.SecondaryPath.IsDisabled = value;
        }
    }
    
    /// <summary>
    /// The FFT line count is an int and is passed through unchecked. Zero or negative values reach
    /// the block exactly as given.
    /// </summary>
    private class SecondaryPathFftLineCount : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, int>
    {
       public SecondaryPathFftLineCount(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55664))
        { }

        protected override int GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.FftLineCount;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, int value)
        {
            node.SecondaryPath.FftLineCount = value;
        }
    }
    
    /// <summary>
    /// The access goes two levels deep, through SecondaryPath.Waveform.Name, so both SecondaryPath
    /// and Waveform must be non-null. The string is passed through as given.
    /// </summary>
    private class SecondaryPathWaveformName : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, string>
    {
       public SecondaryPathWaveformName(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55574))
        { }

        protected override string GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.Waveform.Name;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, string value)
        {
            node.SecondaryPath.Waveform.Name = value;
        }
    }
    
    /// <summary>
    /// Binds Waveform.IsDisabled. True means disabled, so binding code must not treat it as an
    /// enable flag.
    /// </summary>
    private class SecondaryPathWaveformIsDisabled : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, bool>
    {
       public SecondaryPathWaveformIsDisabled(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55642))
        { }

        protected override bool GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.Waveform.IsDisabled;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, bool value)
        {
            node.SecondaryPath.Waveform.IsDisabled = value;
        }
    }
    
    /// <summary>
    /// Mirrors the waveform-name adapter for SecondaryPath.Spectrum.Name. Spectrum must be
    /// non-null.
    /// </summary>
    private class SecondaryPathSpectrumName : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, string>
    {
       public SecondaryPathSpectrumName(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55738))
        { }

        protected override string GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.Spectrum.Name;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, string value)
        {
            node.SecondaryPath.Spectrum.Name = value;
        }
    }
    
    /// <summary>
    /// Binds Spectrum.IsDisabled with the same inverted sense as the waveform flag.
    /// </summary>
    private class SecondaryPathSpectrumIsDisabled : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, bool>
    {
       public SecondaryPathSpectrumIsDisabled(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55701))
        { }

        protected override bool GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.Spectrum.IsDisabled;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, bool value)
        {
            node.SecondaryPath.Spectrum.IsDisabled = value;
        }
    }
    
    /// <summary>
    /// Exchanges the FFT window as the DmsXtranWindowType value itself. No mapping to or from other
    /// representations happens here.
    /// </summary>
    private class SecondaryPathFftWindowFunction : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, DmsXtranWindowType>
    {
       public SecondaryPathFftWindowFunction(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55797))
        { }

        protected override DmsXtranWindowType GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.FftWindowFunction;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, DmsXtranWindowType value)
        {
            node.SecondaryPath.FftWindowFunction = value;
        }
    }
    
    /// <summary>
    /// The exponential average number is an int and is stored without a range check.
    /// </summary>
    private class SecondaryPathFftSpectrumExponentialAverageNumber : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, int>
    {
       public SecondaryPathFftSpectrumExponentialAverageNumber(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55764))
        { }

        protected override int GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.FftSpectrumExponentialAverageNumber;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, int value)
        {
            node.SecondaryPath.FftSpectrumExponentialAverageNumber = value;
        }
    }
    
    /// <summary>
    /// Binds SecondaryPath.BandRejectionFilterEnabled. Unlike the other secondary-path flags, true
    /// means enabled.
    /// </summary>
    private class SecondaryPathBandRejectionIsEnabled : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, bool>
    {
       public SecondaryPathBandRejectionIsEnabled(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55845))
        { }

        protected override bool GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.BandRejectionFilterEnabled;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, bool value)
        {
            node.SecondaryPath.BandRejectionFilterEnabled = value;
        }
    }
    
    /// <summary>
    /// Binds the lower edge of the rejected band. Nothing here checks that it lies below the value
    /// bound by the band-stop adapter.
    /// </summary>
    private class SecondaryPathBandRejectionBandStart : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
       public SecondaryPathBandRejectionBandStart(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55815))
        { }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.BandRejectionFilterBandStart;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.SecondaryPath.BandRejectionFilterBandStart = value;
        }
    }
    
    /// <summary>
    /// Binds the upper edge of the rejected band. Start and stop are written independently, so each
    /// assignment stands alone.
    /// </summary>
    private class SecondaryPathBandRejectionBandStop : ConfiguratorGraphNodeBindableProperty<DmsXtranBbpProcessingBlock, PhysicalValue>
    {
       public SecondaryPathBandRejectionBandStop(BaseConfiguratorGraphNode<DmsXtranBbpProcessingBlock> graphNode) : base(graphNode, StringTable.Get(55899))
        { }

        protected override PhysicalValue GetValue(DmsXtranBbpProcessingBlock node)
        {
            return node.SecondaryPath.BandRejectionFilterBandStop;
        }

        protected override void SetValue(DmsXtranBbpProcessingBlock node, PhysicalValue value)
        {
            node.SecondaryPath.BandRejectionFilterBandStop = value;
        }
    }
}
