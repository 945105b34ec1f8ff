/*
 * Exposes the settings of a DmsXtranAabProcessingBlock as named, bindable properties on a
 * configurator graph node. Each nested property class reads one value from the block, or from its
 * MainPath or SecondaryPath sub-objects, and writes it back through the same member chain. Each
 * class is keyed by one of the string constants declared below. RegisterProperties creates one
 * instance per key with this editor as owner. RegisterDependencies then pairs keys, for example
 * the main-path filter fields with the Iso2954Compatible flag. The nested classes declare no
 * fields, so each reads and writes only the block it receives as node.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran
{
  /// <summary>
  /// The type argument fixes the block type that every nested GetValue and SetValue receives. The
  /// string constants are the only link between a property and its dependency pairs, so a key must
  /// match in the property constructor and in the RegisterDependency calls.
  /// </summary>
  internal class DmsXtranAabProcessingBlockEditor : DmsXtranProcessingBlockGraphNode<DmsXtranAabProcessingBlock>
  {
    /// <summary>
    /// Keys for the block's input side. Each constant is passed to exactly one nested property
    /// class constructor, and the same strings are reused in RegisterDependencies, so changing a
    /// value renames the property in both places at once.
    /// </summary>
    public const string INPUT_CHANNEL = "InputChannel";
    public const string SPEED_REFERENCE = "ReferenceSpeed";

    /// <summary>
    /// Keys for settings on node.MainPath. In RegisterDependencies, every key in this group except
    /// the Iso2954Compatible key is paired with that flag.
    /// </summary>
    public const string MAIN_PATH_ISO_2954_COMPATIBLE = "MainPathIso2954Compatible";
    public const string MAIN_PATH_HIGH_PASS_ENABLED = "MainPathHighPassEnabled";
    public const string MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY = "MainPathHighPassCutOffFrequency";
    public const string MAIN_PATH_HIGH_PASS_TRANSITION_BANDWIDTH_SLOPE = "MainPathHighPassTransitionBandwidthSlope";
    public const string MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY_ATTENUATION = "MainPathHighPassCutOffFrequencyAttenuation";
    public const string MAIN_PATH_LOW_PASS_ENABLED = "MainPathLowPassEnabled";
    public const string MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY = "MainPathLowPassCutOffFrequency";
    public const string MAIN_PATH_LOW_PASS_TRANSITION_BANDWIDTH_SLOPE = "MainPathLowPassTransitionBandwidthSlope";
    public const string MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY_ATTENUATION = "MainPathLowPassCutOffFrequencyAttenuation";

    /// <summary>
    /// Keys for node.SecondaryPath and its Waveform and Spectrum sub-objects. The two STATE keys
    /// map to IsDisabled members, and their string values end in IsDisabled even though the
    /// constant names say State.
    /// </summary>
    public const string SECONDARY_PATH_LOW_PASS_FILTER_FREQUENCY = "SecondaryPathLowPassFilterFrequency";
    public const string SECONDARY_PATH_IS_DISABLED = "SecondaryPathIsDisabled";
    public const string SECONDARY_PATH_FFT_LINE_COUNT = "SecondaryPathFftLineCount";
    public const string SECONDARY_PATH_WAVEFORM_NAME = "SecondaryPathWaveformName";
    public const string SECONDARY_PATH_WAVEFORM_STATE = "SecondaryPathWaveformIsDisabled";
    public const string SECONDARY_PATH_SPECTRUM_NAME = "SecondaryPathSpectrumName";
    public const string SECONDARY_PATH_SPECTRUM_STATE = "SecondaryPathSpectrumIsDisabled";
    public const string SECONDARY_PATH_FFT_WINDOW_FUNCTION = "SecondaryPathFftWindowFunction";
    public const string SECONDARY_PATH_SPECTRUM_INTEGRATED_PHYSICAL_QUANTITY = "SecondaryPathSpectrumIntegratedPhysicalQuantity";
    public const string SECONDARY_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER = "SecondaryPathFftSpectrumExponentialAverageNumber";

    /// <summary>
    /// Keys for the demodulation part of the secondary path. Despite the shared prefix, the size
    /// and high-pass filter keys map to members directly on SecondaryPath, not on its
    /// DemodulationSpectrum object.
    /// </summary>
    public const string SECONDARY_PATH_DEMODULATION_SPECTRUM_STATE = "SecondaryPathDemodulationSpectrumIsDisabled";
    public const string SECONDARY_PATH_DEMODULATION_SPECTRUM_MAX_FULL_DISPLAY_VALUE = "SecondaryPathDemodulationSpectrumMaxFullDisplayValue";
    public const string SECONDARY_PATH_DEMODULATION_SPECTRUM_MIN_FULL_DISPLAY_VALUE = "SecondaryPathDemodulationSpectrumMinFullDisplayValue";
    public const string SECONDARY_PATH_DEMODULATION_SPECTRUM_NAME = "SecondaryPathDemodulationSpectrumName";
    public const string SECONDARY_PATH_DEMODULATION_SPECTRUM_HIGH_PASS_FILTER = "SecondaryPathDemodulationSpectrumHighPassFilter";
    public const string SECONDARY_PATH_DEMODULATION_SPECTRUM_USE_CUSTOM_FULL_DISPLAY_VALUES = "SecondaryPathDemodulationSpectrumUseCustomFullDisplayValues";
    public const string SECONDARY_PATH_DEMODULATION_SPECTRUM_PHYSICAL_QUANTITY = "SecondaryPathDemodulationSpectrumPhysicalQuantity";
    public const string SECONDARY_PATH_DEMODULATION_SPECTRUM_SIZE = "SecondaryPathDemodulationSpectrumSize";

    /// <summary>
    /// Passes the block on to the base graph node and adds no state of its own.
    /// </summary>
    public DmsXtranAabProcessingBlockEditor(DmsXtranAabProcessingBlock serverProcessingBlock)
        : base(serverProcessingBlock)
    {
    }

    /// <summary>
    /// Creates one bindable property per key, each given this editor as its graph node.
    /// </summary>
    protected override void RegisterProperties()
    {
      // Without this call the base class's registrations would be skipped, because an override
      // replaces the base implementation unless it is invoked explicitly.
      base.RegisterProperties();

      // Input side first: the input channel, then the speed reference, which RegisterDependencies
      // pairs with the input channel key.
      this.RegisterProperty(new InputChannelProperty(this));
      this.RegisterProperty(new SpeedReferenceProperty(this));
      // Main path: the Iso2954Compatible flag, then the high-pass and low-pass enable flags with
      // their frequency, slope and attenuation values.
      this.RegisterProperty(new MainPathIso2954CompatibleProperty(this));
      this.RegisterProperty(new MainPathHighPassEnabledProperty(this));
      this.RegisterProperty(new MainPathHighPassCutOffFrequencyProperty(this));
      this.RegisterProperty(new MainPathHighPassTransitionBandwidthSlopeProperty(this));
      this.RegisterProperty(new MainPathHighPassCutOffFrequencyAttenuationProperty(this));
      this.RegisterProperty(new MainPathLowPassEnabledProperty(this));
      this.RegisterProperty(new MainPathLowPassCutOffFrequencyProperty(this));
      this.RegisterProperty(new MainPathLowPassTransitionBandwidthSlopeProperty(this));
      this.RegisterProperty(new MainPathLowPassCutOffFrequencyAttenuationProperty(this));
      // General secondary-path settings and the waveform and spectrum names and disable flags; the
      // order here does not follow the order of the constants.
      this.RegisterProperty(new SecondaryPathIsDisabledProperty(this));
      this.RegisterProperty(new SecondaryPathLowPassFilterFrequencyProperty(this));
      this.RegisterProperty(new SecondaryPathWaveformNameProperty(this));
      this.RegisterProperty(new SecondaryPathFftLineCountProperty(this));
      this.RegisterProperty(new SecondaryPathWaveformStateProperty(this));
      this.RegisterProperty(new SecondaryPathSpectrumNameProperty(this));
      this.RegisterProperty(new SecondaryPathSpectrumStateProperty(this));
      // Demodulation spectrum settings. The min and max display-value properties store a value
      // only while UseCustomFullDisplayValues is true on the block, and the physical quantity
      // property is read-only.
      this.RegisterProperty(new SecondaryPathDemodulationSpectrumStateProperty(this));
      this.RegisterProperty(new SecondaryPathDemodulationSpectrumMaxFullDisplayValueProperty(this));
      this.RegisterProperty(new SecondaryPathDemodulationSpectrumMinFullDisplayValueProperty(this));
      this.RegisterProperty(new SecondaryPathDemodulationSpectrumNameProperty(this));
      this.RegisterProperty(new SecondaryPathDemodulationSpectrumSizeProperty(this));
      this.RegisterProperty(new SecondaryPathDemodulationSpectrumHighPassFilterProperty(this));
      this.RegisterProperty(new SecondaryPathDemodulationSpectrumUseCustomFullDisplayValuesProperty(this));
      this.RegisterProperty(new SecondaryPathDemodulationSpectrumPhysicalQuantityProperty(this));
      // Remaining FFT and spectrum settings of the secondary path.
      this.RegisterProperty(new SecondaryPathFftWindowFunctionProperty(this));
      this.RegisterProperty(new SecondaryPathFftSpectrumExponentialAverageNumberProperty(this));
      this.RegisterProperty(new SecondaryPathSpectrumIntegratedPhysicalQuantityProperty(this));
    }

    /// <summary>
    /// Each call names a property first and the property it is registered against second. A key may
    /// appear in several pairs, as the demodulation min and max values do.
    /// </summary>
    protected override void RegisterDependencies()
    {
      // Keeps the dependencies registered by the base class, for the same reason as in
      // RegisterProperties.
      base.RegisterDependencies();

      // The speed reference is paired with the input channel key.
      this.RegisterDependency(SPEED_REFERENCE, INPUT_CHANNEL);

      // Each of the eight main-path filter settings is paired with the Iso2954Compatible flag. A
      // new main-path filter property would need its own pair here to join that group.
      this.RegisterDependency(MAIN_PATH_HIGH_PASS_ENABLED, MAIN_PATH_ISO_2954_COMPATIBLE);
      this.RegisterDependency(MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY, MAIN_PATH_ISO_2954_COMPATIBLE);
      this.RegisterDependency(MAIN_PATH_HIGH_PASS_TRANSITION_BANDWIDTH_SLOPE, MAIN_PATH_ISO_2954_COMPATIBLE);
      this.RegisterDependency(MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY_ATTENUATION, MAIN_PATH_ISO_2954_COMPATIBLE);
      this.RegisterDependency(MAIN_PATH_LOW_PASS_ENABLED, MAIN_PATH_ISO_2954_COMPATIBLE);
      this.RegisterDependency(MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY, MAIN_PATH_ISO_2954_COMPATIBLE);
      this.RegisterDependency(MAIN_PATH_LOW_PASS_TRANSITION_BANDWIDTH_SLOPE, MAIN_PATH_ISO_2954_COMPATIBLE);
      this.RegisterDependency(MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY_ATTENUATION, MAIN_PATH_ISO_2954_COMPATIBLE);

      // The demodulation display range is paired with the secondary path's disabled flag.
      this.RegisterDependency(SECONDARY_PATH_DEMODULATION_SPECTRUM_MAX_FULL_DISPLAY_VALUE, SECONDARY_PATH_IS_DISABLED);
      this.RegisterDependency(SECONDARY_PATH_DEMODULATION_SPECTRUM_MIN_FULL_DISPLAY_VALUE, SECONDARY_PATH_IS_DISABLED);

      // The display range is also paired with UseCustomFullDisplayValues, the flag its SetValue
      // methods check before writing. As a result, min and max each appear in two pairs.
      this.RegisterDependency(SECONDARY_PATH_DEMODULATION_SPECTRUM_MAX_FULL_DISPLAY_VALUE, SECONDARY_PATH_DEMODULATION_SPECTRUM_USE_CUSTOM_FULL_DISPLAY_VALUES);
      this.RegisterDependency(SECONDARY_PATH_DEMODULATION_SPECTRUM_MIN_FULL_DISPLAY_VALUE, SECONDARY_PATH_DEMODULATION_SPECTRUM_USE_CUSTOM_FULL_DISPLAY_VALUES);
    }

    /// <summary>
    /// Binds InputChannel directly on the block itself, not through a path sub-object, with the
    /// value typed as a dynamic input channel.
    /// </summary>
    private class InputChannelProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, DmsXtranDynamicInputChannel>
    {
      public InputChannelProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, INPUT_CHANNEL)
      {
      }

      protected override DmsXtranDynamicInputChannel GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.InputChannel;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, DmsXtranDynamicInputChannel value)
      {
        node.InputChannel = value;
      }
    }

    /// <summary>
    /// Binds SpeedReference, a scalar data entity held on the block; its key is paired with
    /// INPUT_CHANNEL in RegisterDependencies.
    /// </summary>
    private class SpeedReferenceProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, DmsXtranScalarDataEntity>
    {
      public SpeedReferenceProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SPEED_REFERENCE)
      {
      }

      protected override DmsXtranScalarDataEntity GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SpeedReference;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, DmsXtranScalarDataEntity value)
      {
        node.SpeedReference = value;
      }
    }

    /// <summary>
    /// Binds MainPath.Iso2954Compatible, the flag that every other main-path key is paired with.
    /// Like all main-path properties, it dereferences node.MainPath, so GetValue and SetValue both
    /// throw NullReferenceException if MainPath is null.
    /// </summary>
    private class MainPathIso2954CompatibleProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, bool>
    {
      public MainPathIso2954CompatibleProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_ISO_2954_COMPATIBLE)
      {
      }

      protected override bool GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.Iso2954Compatible;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, bool value)
      {
        node.MainPath.Iso2954Compatible = value;
      }
    }

    /// <summary>
    /// Binds MainPath.HighPassEnabled. The cut-off frequency, slope and attenuation beside it are
    /// separate properties, and this class writes the flag without touching them.
    /// </summary>
    private class MainPathHighPassEnabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, bool>
    {
      public MainPathHighPassEnabledProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_HIGH_PASS_ENABLED)
      {
      }

      protected override bool GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.HighPassEnabled;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, bool value)
      {
        node.MainPath.HighPassEnabled = value;
      }
    }

    /// <summary>
    /// Binds MainPath.HighPassCutOffFrequency as a PhysicalValue. This class passes the value
    /// through unchanged in both directions, with no range or unit check.
    /// </summary>
    private class MainPathHighPassCutOffFrequencyProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public MainPathHighPassCutOffFrequencyProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.HighPassCutOffFrequency;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        node.MainPath.HighPassCutOffFrequency = value;
      }
    }

    /// <summary>
    /// Binds the high-pass transition bandwidth slope on MainPath, passed through like the other
    /// PhysicalValue properties without checks.
    /// </summary>
    private class MainPathHighPassTransitionBandwidthSlopeProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public MainPathHighPassTransitionBandwidthSlopeProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_HIGH_PASS_TRANSITION_BANDWIDTH_SLOPE)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.HighPassTransitionBandwidthSlope;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        node.MainPath.HighPassTransitionBandwidthSlope = value;
      }
    }

    /// <summary>
    /// Binds the attenuation at the high-pass cut-off frequency on MainPath.
    /// </summary>
    private class MainPathHighPassCutOffFrequencyAttenuationProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public MainPathHighPassCutOffFrequencyAttenuationProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_HIGH_PASS_CUT_OFF_FREQUENCY_ATTENUATION)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.HighPassCutOffFrequencyAttenuation;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        node.MainPath.HighPassCutOffFrequencyAttenuation = value;
      }
    }

    /// <summary>
    /// Binds MainPath.LowPassEnabled. It mirrors the high-pass flag and is paired with the same
    /// Iso2954Compatible key.
    /// </summary>
    private class MainPathLowPassEnabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, bool>
    {
      public MainPathLowPassEnabledProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_LOW_PASS_ENABLED)
      {
      }

      protected override bool GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.LowPassEnabled;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, bool value)
      {
        node.MainPath.LowPassEnabled = value;
      }
    }

    /// <summary>
    /// Binds MainPath.LowPassCutOffFrequency, the low-pass counterpart of the high-pass cut-off
    /// property.
    /// </summary>
    private class MainPathLowPassCutOffFrequencyProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public MainPathLowPassCutOffFrequencyProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.LowPassCutOffFrequency;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        node.MainPath.LowPassCutOffFrequency = value;
      }
    }

    /// <summary>
    /// Binds the low-pass transition bandwidth slope on MainPath.
    /// </summary>
    private class MainPathLowPassTransitionBandwidthSlopeProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public MainPathLowPassTransitionBandwidthSlopeProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_LOW_PASS_TRANSITION_BANDWIDTH_SLOPE)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.LowPassTransitionBandwidthSlope;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        node.MainPath.LowPassTransitionBandwidthSlope = value;
      }
    }

    /// <summary>
    /// Binds the attenuation at the low-pass cut-off frequency on MainPath.
    /// </summary>
    private class MainPathLowPassCutOffFrequencyAttenuationProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public MainPathLowPassCutOffFrequencyAttenuationProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, MAIN_PATH_LOW_PASS_CUT_OFF_FREQUENCY_ATTENUATION)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.MainPath.LowPassCutOffFrequencyAttenuation;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        node.MainPath.LowPassCutOffFrequencyAttenuation = value;
      }
    }

    /// <summary>
    /// Binds SecondaryPath.LowPassFilterFrequency. Every secondary-path property dereferences
    /// node.SecondaryPath, and the waveform, spectrum and demodulation ones go one level deeper, so
    /// each object in the chain must be non-null.
    /// </summary>
    private class SecondaryPathLowPassFilterFrequencyProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public SecondaryPathLowPassFilterFrequencyProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_LOW_PASS_FILTER_FREQUENCY)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.LowPassFilterFrequency;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        node.SecondaryPath.LowPassFilterFrequency = value;
      }
    }

    /// <summary>
    /// Binds SecondaryPath.IsDisabled, where true means disabled. The demodulation min and max
    /// display values are paired with this key.
    /// </summary>
    private class SecondaryPathIsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, bool>
    {
      public SecondaryPathIsDisabledProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_IS_DISABLED)
      {
      }

      protected override bool GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.IsDisabled;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, bool value)
      {
        node.SecondaryPath.IsDisabled = value;
      }
    }

    /// <summary>
    /// Binds the waveform name two levels down, at SecondaryPath.Waveform.Name. This class passes
    /// the string on without checking it, including null or empty values.
    /// </summary>
    private class SecondaryPathWaveformNameProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, string>
    {
      public SecondaryPathWaveformNameProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_WAVEFORM_NAME)
      {
      }

      protected override string GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.Waveform.Name;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, string value)
      {
        node.SecondaryPath.Waveform.Name = value;
      }
    }

    /// <summary>
    /// Binds SecondaryPath.FftLineCount as an int. No range is enforced here, so zero or negative
    /// counts reach the block's member unchanged.
    /// </summary>
    private class SecondaryPathFftLineCountProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, int>
    {
      public SecondaryPathFftLineCountProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_FFT_LINE_COUNT)
      {
      }

      protected override int GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.FftLineCount;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, int value)
      {
        node.SecondaryPath.FftLineCount = value;
      }
    }

    /// <summary>
    /// Despite the State name, the value maps to Waveform.IsDisabled, so setting true disables the
    /// waveform and false enables it.
    /// </summary>
    private class SecondaryPathWaveformStateProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, bool>
    {
      public SecondaryPathWaveformStateProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_WAVEFORM_STATE)
      {
      }

      protected override bool GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.Waveform.IsDisabled;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, bool value)
      {
        node.SecondaryPath.Waveform.IsDisabled = value;
      }
    }

    /// <summary>
    /// Binds the spectrum name at SecondaryPath.Spectrum.Name, with no checks in this class.
    /// </summary>
    private class SecondaryPathSpectrumNameProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, string>
    {
      public SecondaryPathSpectrumNameProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_SPECTRUM_NAME)
      {
      }

      protected override string GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.Spectrum.Name;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, string value)
      {
        node.SecondaryPath.Spectrum.Name = value;
      }
    }

    /// <summary>
    /// As with the waveform state, true here means Spectrum.IsDisabled is set.
    /// </summary>
    private class SecondaryPathSpectrumStateProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, bool>
    {
      public SecondaryPathSpectrumStateProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_SPECTRUM_STATE)
      {
      }

      protected override bool GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.Spectrum.IsDisabled;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, bool value)
      {
        node.SecondaryPath.Spectrum.IsDisabled = value;
      }
    }

    /// <summary>
    /// Binds DemodulationSpectrum.IsDisabled, so true disables the demodulation spectrum. It is
    /// separate from the path-wide SecondaryPath.IsDisabled flag.
    /// </summary>
    private class SecondaryPathDemodulationSpectrumStateProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, bool>
    {
      public SecondaryPathDemodulationSpectrumStateProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_DEMODULATION_SPECTRUM_STATE)
      {
      }

      protected override bool GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.DemodulationSpectrum.IsDisabled;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, bool value)
      {
        node.SecondaryPath.DemodulationSpectrum.IsDisabled = value;
      }
    }

    /// <summary>
    /// Binds the FFT window function as the DmsXtranWindowType value held on SecondaryPath.
    /// </summary>
    private class SecondaryPathFftWindowFunctionProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, DmsXtranWindowType>
    {
      public SecondaryPathFftWindowFunctionProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_FFT_WINDOW_FUNCTION)
      {
      }

      protected override DmsXtranWindowType GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.FftWindowFunction;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, DmsXtranWindowType value)
      {
        node.SecondaryPath.FftWindowFunction = value;
      }
    }

    /// <summary>
    /// Binds the exponential average number for the FFT spectrum as an int, with no range check in
    /// this class.
    /// </summary>
    private class SecondaryPathFftSpectrumExponentialAverageNumberProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, int>
    {
      public SecondaryPathFftSpectrumExponentialAverageNumberProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_FFT_SPECTRUM_EXPONENTIAL_AVERAGE_NUMBER)
      {
      }

      protected override int GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.FftSpectrumExponentialAverageNumber;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, int value)
      {
        node.SecondaryPath.FftSpectrumExponentialAverageNumber = value;
      }
    }

    /// <summary>
    /// Binds the integrated physical quantity of the secondary-path spectrum. Unlike the
    /// demodulation physical quantity further down, this one is writable.
    /// </summary>
    private class SecondaryPathSpectrumIntegratedPhysicalQuantityProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalQuantity>
    {
      public SecondaryPathSpectrumIntegratedPhysicalQuantityProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_SPECTRUM_INTEGRATED_PHYSICAL_QUANTITY)
      {
      }

      protected override PhysicalQuantity GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.SpectrumIntegratedPhysicalQuantity;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalQuantity value)
      {
        node.SecondaryPath.SpectrumIntegratedPhysicalQuantity = value;
      }
    }

    /// <summary>
    /// Reads and writes different members. GetValue returns MaxFullDisplayValue, while SetValue
    /// writes CustomMaxFullDisplayValue, and only when UseCustomFullDisplayValues is true.
    /// </summary>
    private class SecondaryPathDemodulationSpectrumMaxFullDisplayValueProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public SecondaryPathDemodulationSpectrumMaxFullDisplayValueProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_DEMODULATION_SPECTRUM_MAX_FULL_DISPLAY_VALUE)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.DemodulationSpectrum.MaxFullDisplayValue;
      }

      /// <summary>
      /// Example: with the flag false, setting 5 leaves the block unchanged and a later read still
      /// returns MaxFullDisplayValue. With the flag true, the 5 is stored as the custom maximum.
      /// </summary>
      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        // The flag is read at the moment of the write, so UseCustomFullDisplayValues must be set
        // to true before the value is set. In the reverse order, the value is silently dropped.
        if (node.SecondaryPath.DemodulationSpectrum.UseCustomFullDisplayValues)
        {
          node.SecondaryPath.DemodulationSpectrum.CustomMaxFullDisplayValue = value;
        }
      }
    }

    /// <summary>
    /// Mirrors the max property. GetValue returns MinFullDisplayValue, while SetValue writes
    /// CustomMinFullDisplayValue, and only while custom values are enabled.
    /// </summary>
    private class SecondaryPathDemodulationSpectrumMinFullDisplayValueProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public SecondaryPathDemodulationSpectrumMinFullDisplayValueProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_DEMODULATION_SPECTRUM_MIN_FULL_DISPLAY_VALUE)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.DemodulationSpectrum.MinFullDisplayValue;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        // Same gate as the max value: a write made while UseCustomFullDisplayValues is false is
        // ignored without an error.
        if (node.SecondaryPath.DemodulationSpectrum.UseCustomFullDisplayValues)
        {
          node.SecondaryPath.DemodulationSpectrum.CustomMinFullDisplayValue = value;
        }
      }
    }

    /// <summary>
    /// Binds the demodulation spectrum's name, three levels down from the block.
    /// </summary>
    private class SecondaryPathDemodulationSpectrumNameProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, string>
    {
      public SecondaryPathDemodulationSpectrumNameProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_DEMODULATION_SPECTRUM_NAME)
      {
      }

      protected override string GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.DemodulationSpectrum.Name;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, string value)
      {
        node.SecondaryPath.DemodulationSpectrum.Name = value;
      }
    }

    /// <summary>
    /// The key groups this setting with the demodulation spectrum, but the value lives on
    /// SecondaryPath.DemodulationSpectrumSize, not on the DemodulationSpectrum object.
    /// </summary>
    private class SecondaryPathDemodulationSpectrumSizeProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, int>
    {
      public SecondaryPathDemodulationSpectrumSizeProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_DEMODULATION_SPECTRUM_SIZE)
      {
      }

      protected override int GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.DemodulationSpectrumSize;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, int value)
      {
        node.SecondaryPath.DemodulationSpectrumSize = value;
      }
    }

    /// <summary>
    /// Reads and writes SecondaryPath.DemodulationHighPassFilter directly, not a member of
    /// DemodulationSpectrum.
    /// </summary>
    private class SecondaryPathDemodulationSpectrumHighPassFilterProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalValue>
    {
      public SecondaryPathDemodulationSpectrumHighPassFilterProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_DEMODULATION_SPECTRUM_HIGH_PASS_FILTER)
      {
      }

      protected override PhysicalValue GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.DemodulationHighPassFilter;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, PhysicalValue value)
      {
        node.SecondaryPath.DemodulationHighPassFilter = value;
      }
    }

    /// <summary>
    /// Binds the flag that gates the min and max SetValue methods above. This class sets only the
    /// flag and leaves any custom min and max values on the block as they are.
    /// </summary>
    private class SecondaryPathDemodulationSpectrumUseCustomFullDisplayValuesProperty : ConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, bool>
    {
      public SecondaryPathDemodulationSpectrumUseCustomFullDisplayValuesProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_DEMODULATION_SPECTRUM_USE_CUSTOM_FULL_DISPLAY_VALUES)
      {
      }

      protected override bool GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.DemodulationSpectrum.UseCustomFullDisplayValues;
      }

      protected override void SetValue(DmsXtranAabProcessingBlock node, bool value)
      {
        node.SecondaryPath.DemodulationSpectrum.UseCustomFullDisplayValues = value;
      }
    }

    /// <summary>
    /// Derives from the read-only base and overrides only GetValue. There is therefore no SetValue
    /// through which this property could change the demodulation spectrum's physical quantity.
    /// </summary>
    private class SecondaryPathDemodulationSpectrumPhysicalQuantityProperty : ReadonlyConfiguratorGraphNodeBindableProperty<DmsXtranAabProcessingBlock, PhysicalQuantity>
    {
      public SecondaryPathDemodulationSpectrumPhysicalQuantityProperty(BaseConfiguratorGraphNode<DmsXtranAabProcessingBlock> graphNode)
          : base(graphNode, SECONDARY_PATH_DEMODULATION_SPECTRUM_PHYSICAL_QUANTITY)
      {
      }

      protected override PhysicalQuantity GetValue(DmsXtranAabProcessingBlock node)
      {
        return node.SecondaryPath.DemodulationSpectrum.PhysicalQuantity;
      }
    }
  }
}
