/*
 * Exposes the settings of a shaft-relative processing block as named, bindable properties of a
 * configurator graph node. The node is built around one block, and its RegisterProperties override
 * adds one nested property object per setting. Each of these ties a key string from the constants
 * to a getter and setter on the block itself or on its MainPath and SecondaryPath sub-objects.
 * RegisterDependencies adds a single link between the input-channel and activation-state keys. The
 * nested classes keep no state of their own; each reads and writes only the block handed to its
 * GetValue or SetValue.
 */
namespace LantariaConfigurator.Dms
{
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
  using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

  /// <summary>
  /// The type argument fixes the block type for the whole node, and every nested property class
  /// below is typed on that same block, taking a BaseConfiguratorGraphNode of it in its
  /// constructor.
  /// </summary>
  internal class ShaftRelativeProcessingBlockGraphNode
    : DmsXtranProcessingBlockGraphNode<ch.AlraBex.Lantaria.Configuration.Dms.Xtran.DmsXtranShaftRelativeProcessingBlock>
  {
    /// <summary>
    /// These are the key strings used to register properties and dependencies. Each nested property
    /// class passes exactly one of them to its base constructor, and RegisterDependencies uses two
    /// of them, so the string text, not the constant name, is what other code must match.
    /// </summary>
    public const string INPUT_CHANNEL = "InputChannel";
    /// <summary>
    /// The constant is named DEVICE_STATE but its key text is "ActivationState". No nested class
    /// here binds a property under this key; it appears only as the second argument in
    /// RegisterDependencies.
    /// </summary>
    public const string DEVICE_STATE = "ActivationState";
    /// <summary>
    /// The key text reverses the constant's word order ("ReferenceSpeed" for SPEED_REFERENCE);
    /// lookups by key must use the text.
    /// </summary>
    public const string SPEED_REFERENCE = "ReferenceSpeed";
    public const string MAIN_PATH_HIGH_PASS_ENABLED = "MainPathHighPassEnabled";
    public const string MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY = "MainPathHighPassCutOffFrequency";
    public const string MAIN_PATH_HIGH_PASS_TRANSITION_BANDWIDTH_SLOPE = "MainPathHighPassTransitionBandwidthSlope";
    public const string MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY_ATTENUATION = "MainPathHighPassCutOffFrequencyAttenuation";
    public const string MAIN_PATH_LOW_PASS_ENABLED = "MainPathLowPassEnabled";
    public const string MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY = "MainPathLowPassCutOffFrequency";
    public const string MAIN_PATH_LOW_PASS_TRANSITION_BANDWIDTH_SLOPE = "MainPathLowPassTransitionBandwidthSlope";
    public const string MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY_ATTENUATION = "MainPathLowPassCutOffFrequencyAttenuation";
    public const string SECONDARY_PATH_LOW_PASS_FILTER_FREQUENCY = "SecondaryPathLowPassFilterFrequency";
    public const string SECONDARY_PATH_IS_DISABLED = "SecondaryPathIsDisabled";
    public const string SECONDARY_PATH_FFT_LINE_COUNT = "SecondaryPathFftLineCount";
    public const string SECONDARY_PATH_WAVEFORM_NAME = "SecondaryPathWaveformName";
    /// <summary>
    /// The constant says STATE but the key text says IsDisabled, and the bound value is
    /// Waveform.IsDisabled, so true means the waveform output is disabled.
    /// </summary>
    public const string SECONDARY_PATH_WAVEFORM_STATE = "SecondaryPathWaveformIsDisabled";
    public const string SECONDARY_PATH_SPECTRUM_NAME = "SecondaryPathSpectrumName";
    /// <summary>
    /// As with the waveform key, the bound value is Spectrum.IsDisabled, so a value of true means
    /// the spectrum output is disabled.
    /// </summary>
    public const string SECONDARY_PATH_SPECTRUM_STATE = "SecondaryPathSpectrumIsDisabled";
    public const string SECONDARY_PATH_FFT_WINDOW_FUNCTION = "SecondaryPathFftWindowFunction";
    public const string SECONDARY_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER = "SecondaryPathFftSpectrumExponentialAverageNumber";

    /// <summary>
    /// Passes the block to the base constructor unchanged. All per-setting wiring is done in the
    /// two overrides below, not here.
    /// </summary>
    public ShaftRelativeProcessingBlockGraphNode(DmsXtranShaftRelativeProcessingBlock processingBlock)
      : base(processingBlock)
    {
    }

    /// <summary>
    /// Adds 19 property bindings after the inherited ones, one per nested class, each built with
    /// this node. Adding a new setting takes three matching edits: a key constant, a nested class
    /// that passes that key, and a registration line here.
    /// </summary>
    protected override void RegisterProperties()
    {
      // The base call comes first, so the inherited properties are registered before the
      // block-specific ones that follow.
      base.RegisterProperties();

      this.RegisterProperty(new InputChannelProperty(this));
      this.RegisterProperty(new SpeedReferenceProperty(this));
      this.RegisterProperty(new MainPathHighPassEnabledProperty(this));
      this.RegisterProperty(new MainPathHighPassCutOffFrequencyProperty(this));
      this.RegisterProperty(new MainPathHighPassTransitionBandwidthSlopeProperty(this));
      this.RegisterProperty(new MainPathHighPassCutOffFrequencyAttenuationProperty(this));
      this.RegisterProperty(new MainPathLowPassEnabledProperty(this));
      this.RegisterProperty(new MainPathLowPassCutOffFrequencyProperty(this));
      this.RegisterProperty(new MainPathLowPassTransitionBandwidthSlopeProperty(this));
      this.RegisterProperty(new MainPathLowPassCutOffFrequencyAttenuationProperty(this));
      // The registration order here does not follow the constant declaration order. For example,
      // the secondary-path disabled flag is registered before its low-pass frequency, and the
      // waveform name before the FFT line count.
      this.RegisterProperty(new SecondaryPathIsDisabledProperty(this));
      this.RegisterProperty(new SecondaryPathLowPassFilterFrequencyProperty(this));
      this.RegisterProperty(new SecondaryPathWaveformNameProperty(this));
      this.RegisterProperty(new SecondaryPathFftLineCountProperty(this));
      this.RegisterProperty(new SecondaryPathWaveformStateProperty(this));
      this.RegisterProperty(new SecondaryPathSpectrumNameProperty(this));
      this.RegisterProperty(new SecondaryPathSpectrumStateProperty(this));
      this.RegisterProperty(new SecondaryPathFftWindowFunctionProperty(this));
      this.RegisterProperty(new SecondaryPathFftSpectrumExponentialAverageNumberProperty(this));
    }

    /// <summary>
    /// Adds the dependencies this block type needs on top of those the base class registers, which
    /// are added first.
    /// </summary>
    protected override void RegisterDependencies()
    {
      base.RegisterDependencies();

      // Both arguments are plain key strings, "InputChannel" and "ActivationState". This is the
      // only dependency this class adds, and the second key is not among the 19 properties
      // registered above.
      this.RegisterDependency(INPUT_CHANNEL, DEVICE_STATE);
    }

    /// <summary>
    /// Binds InputChannel directly on the block, with no sub-object in between, unlike the filter
    /// and secondary-path bindings below.
    /// </summary>
    private class InputChannelProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, DmsXtranDynamicInputChannel>
    {
      public InputChannelProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.INPUT_CHANNEL)
      {
      }

      protected override DmsXtranDynamicInputChannel GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.InputChannel;
      }

      /// <summary>
      /// The value is handed to the block's InputChannel setter exactly as received, including
      /// null; no check happens at this layer.
      /// </summary>
      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, DmsXtranDynamicInputChannel value)
      {
        node.InputChannel = value;
      }
    }

    /// <summary>
    /// Binds the block's SpeedReference, a scalar data entity, under the "ReferenceSpeed" key,
    /// again reading and writing the block directly.
    /// </summary>
    private class SpeedReferenceProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, DmsXtranScalarDataEntity>
    {
      public SpeedReferenceProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SPEED_REFERENCE)
      {
      }

      protected override DmsXtranScalarDataEntity GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SpeedReference;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, DmsXtranScalarDataEntity value)
      {
        node.SpeedReference = value;
      }
    }

    /// <summary>
    /// This is the first of eight main-path bindings. Every one of them dereferences node.MainPath
    /// on each read and write, so the block's MainPath must be non-null whenever any of them is
    /// accessed.
    /// </summary>
    private class MainPathHighPassEnabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, bool>
    {
      public MainPathHighPassEnabledProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.MAIN_PATH_HIGH_PASS_ENABLED)
      {
      }

      protected override bool GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.MainPath.HighPassEnabled;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, bool value)
      {
        node.MainPath.HighPassEnabled = value;
      }
    }

    /// <summary>
    /// The cut-off frequency travels as a PhysicalValue object in both directions, with no
    /// conversion or range check in this class.
    /// </summary>
    private class MainPathHighPassCutOffFrequencyProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, ch.AlraBex.Lantaria.PhysicalValue>
    {
      public MainPathHighPassCutOffFrequencyProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY)
      {
      }

      protected override ch.AlraBex.Lantaria.PhysicalValue GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.MainPath.HighPassCutOffFrequency;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, ch.AlraBex.Lantaria.PhysicalValue value)
      {
        node.MainPath.HighPassCutOffFrequency = value;
      }
    }

    /// <summary>
    /// The high-pass transition slope is bound independently of the enabled flag, so the two can be
    /// read and set separately through their own keys.
    /// </summary>
    private class MainPathHighPassTransitionBandwidthSlopeProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, ch.AlraBex.Lantaria.PhysicalValue>
    {
      public MainPathHighPassTransitionBandwidthSlopeProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.MAIN_PATH_HIGH_PASS_TRANSITION_BANDWIDTH_SLOPE)
      {
      }

      protected override ch.AlraBex.Lantaria.PhysicalValue GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.MainPath.HighPassTransitionBandwidthSlope;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, ch.AlraBex.Lantaria.PhysicalValue value)
      {
        node.MainPath.HighPassTransitionBandwidthSlope = value;
      }
    }

    /// <summary>
    /// The attenuation at the cut-off is stored as a PhysicalValue, like the frequency and slope of
    /// the same filter.
    /// </summary>
    private class MainPathHighPassCutOffFrequencyAttenuationProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, ch.AlraBex.Lantaria.PhysicalValue>
    {
      public MainPathHighPassCutOffFrequencyAttenuationProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY_ATTENUATION)
      {
      }

      protected override ch.AlraBex.Lantaria.PhysicalValue GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.MainPath.HighPassCutOffFrequencyAttenuation;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, ch.AlraBex.Lantaria.PhysicalValue value)
      {
        node.MainPath.HighPassCutOffFrequencyAttenuation = value;
      }
    }

    /// <summary>
    /// The low-pass group mirrors the high-pass group one for one. The four bindings differ only in
    /// their key and in the MainPath member they touch, and the enabled flag is a separate key from
    /// its frequency, slope and attenuation values.
    /// </summary>
    private class MainPathLowPassEnabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, bool>
    {
      public MainPathLowPassEnabledProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.MAIN_PATH_LOW_PASS_ENABLED)
      {
      }

      protected override bool GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.MainPath.LowPassEnabled;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, bool value)
      {
        node.MainPath.LowPassEnabled = value;
      }
    }

    /// <summary>
    /// Reads and writes MainPath.LowPassCutOffFrequency as a PhysicalValue, with no comparison
    /// against the high-pass cut-off in this class.
    /// </summary>
    private class MainPathLowPassCutOffFrequencyProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, ch.AlraBex.Lantaria.PhysicalValue>
    {
      public MainPathLowPassCutOffFrequencyProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY)
      {
      }

      protected override ch.AlraBex.Lantaria.PhysicalValue GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.MainPath.LowPassCutOffFrequency;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, ch.AlraBex.Lantaria.PhysicalValue value)
      {
        node.MainPath.LowPassCutOffFrequency = value;
      }
    }

    /// <summary>
    /// The low-pass slope uses the same PhysicalValue pass-through as its high-pass counterpart.
    /// </summary>
    private class MainPathLowPassTransitionBandwidthSlopeProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, ch.AlraBex.Lantaria.PhysicalValue>
    {
      public MainPathLowPassTransitionBandwidthSlopeProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.MAIN_PATH_LOW_PASS_TRANSITION_BANDWIDTH_SLOPE)
      {
      }

      protected override ch.AlraBex.Lantaria.PhysicalValue GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.MainPath.LowPassTransitionBandwidthSlope;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, ch.AlraBex.Lantaria.PhysicalValue value)
      {
        node.MainPath.LowPassTransitionBandwidthSlope = value;
      }
    }

    /// <summary>
    /// This is the last main-path binding and completes the four low-pass members.
    /// </summary>
    private class MainPathLowPassCutOffFrequencyAttenuationProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, ch.AlraBex.Lantaria.PhysicalValue>
    {
      public MainPathLowPassCutOffFrequencyAttenuationProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY_ATTENUATION)
      {
      }

      protected override ch.AlraBex.Lantaria.PhysicalValue GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.MainPath.LowPassCutOffFrequencyAttenuation;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, ch.AlraBex.Lantaria.PhysicalValue value)
      {
        node.MainPath.LowPassCutOffFrequencyAttenuation = value;
      }
    }

    /// <summary>
    /// The secondary-path bindings dereference node.SecondaryPath. The waveform and spectrum
    /// bindings go one level deeper, to Waveform or Spectrum, so each object on that chain must be
    /// non-null when the binding is accessed.
    /// </summary>
    private class SecondaryPathLowPassFilterFrequencyProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, ch.AlraBex.Lantaria.PhysicalValue>
    {
      public SecondaryPathLowPassFilterFrequencyProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_LOW_PASS_FILTER_FREQUENCY)
      {
      }

      protected override ch.AlraBex.Lantaria.PhysicalValue GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.LowPassFilterFrequency;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, ch.AlraBex.Lantaria.PhysicalValue value)
      {
        node.SecondaryPath.LowPassFilterFrequency = value;
      }
    }

    /// <summary>
    /// The sense of this flag is inverted compared with the main-path flags: true here means the
    /// secondary path is disabled, while the main-path flags are true when a filter is enabled.
    /// </summary>
    private class SecondaryPathIsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, bool>
    {
      public SecondaryPathIsDisabledProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_IS_DISABLED)
      {
      }

      protected override bool GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.IsDisabled;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, bool value)
      {
        node.SecondaryPath.IsDisabled = value;
      }
    }

    /// <summary>
    /// Reads and writes the name on SecondaryPath.Waveform rather than on the block, so the value
    /// reaches that sub-object's Name setter as given, null included.
    /// </summary>
    private class SecondaryPathWaveformNameProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, string>
    {
      public SecondaryPathWaveformNameProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_WAVEFORM_NAME)
      {
      }

      protected override string GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.Waveform.Name;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, string value)
      {
        node.SecondaryPath.Waveform.Name = value;
      }
    }

    /// <summary>
    /// The line count is a plain int, passed through with no range check here; a value such as 0 or
    /// -1 reaches the block's setter unchanged.
    /// </summary>
    private class SecondaryPathFftLineCountProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, int>
    {
      public SecondaryPathFftLineCountProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_FFT_LINE_COUNT)
      {
      }

      protected override int GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.FftLineCount;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, int value)
      {
        node.SecondaryPath.FftLineCount = value;
      }
    }

    /// <summary>
    /// This binding reaches the same Waveform object as the waveform-name binding, but it holds
    /// that object's IsDisabled flag.
    /// </summary>
    private class SecondaryPathWaveformStateProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, bool>
    {
      public SecondaryPathWaveformStateProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_WAVEFORM_STATE)
      {
      }

      protected override bool GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.Waveform.IsDisabled;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, bool value)
      {
        node.SecondaryPath.Waveform.IsDisabled = value;
      }
    }

    /// <summary>
    /// Mirrors the waveform-name binding, but on SecondaryPath.Spectrum.
    /// </summary>
    private class SecondaryPathSpectrumNameProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, string>
    {
      public SecondaryPathSpectrumNameProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_SPECTRUM_NAME)
      {
      }

      protected override string GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.Spectrum.Name;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, string value)
      {
        node.SecondaryPath.Spectrum.Name = value;
      }
    }

    /// <summary>
    /// Holds Spectrum.IsDisabled, so setting true turns the spectrum output off while leaving the
    /// waveform flag untouched in this class.
    /// </summary>
    private class SecondaryPathSpectrumStateProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, bool>
    {
      public SecondaryPathSpectrumStateProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_SPECTRUM_STATE)
      {
      }

      protected override bool GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.Spectrum.IsDisabled;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, bool value)
      {
        node.SecondaryPath.Spectrum.IsDisabled = value;
      }
    }

    /// <summary>
    /// The window function is the DmsXtranWindowType value stored on the secondary path, and it is
    /// passed through without mapping.
    /// </summary>
    private class SecondaryPathFftWindowFunctionProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, DmsXtranWindowType>
    {
      public SecondaryPathFftWindowFunctionProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_FFT_WINDOW_FUNCTION)
      {
      }

      protected override DmsXtranWindowType GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.FftWindowFunction;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, DmsXtranWindowType value)
      {
        node.SecondaryPath.FftWindowFunction = value;
      }
    }

    /// <summary>
    /// This is the last binding. The exponential average number is a plain int, read and written on
    /// SecondaryPath with no bounds applied here.
    /// </summary>
    private class SecondaryPathFftSpectrumExponentialAverageNumberProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranShaftRelativeProcessingBlock, int>
    {
      public SecondaryPathFftSpectrumExponentialAverageNumberProperty(BaseConfiguratorGraphNode<DmsXtranShaftRelativeProcessingBlock> graphNode)
        : base(graphNode, ShaftRelativeProcessingBlockGraphNode.SECONDARY_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER)
      {
      }

      protected override int GetValue(DmsXtranShaftRelativeProcessingBlock node)
      {
        return node.SecondaryPath.FftSpectrumExponentialAverageNumber;
      }

      protected override void SetValue(DmsXtranShaftRelativeProcessingBlock node, int value)
      {
        node.SecondaryPath.FftSpectrumExponentialAverageNumber = value;
      }
    }
  }
}
