using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
  /// <summary>
  /// Represents an extraction processing in the Time Domain.
  /// <para/>
  /// Nested inside an <see cref="XmcDynamicProcessingBlock"/>.
  /// </summary>
  public sealed class XmcTimeDomainExtraction : XmcExtractionProcessing
  {
    /// <summary>
    /// The single output always uses this index. The display-range methods compare against it, and
    /// so does GetPhysicalQuantity through _output.Index.
    /// </summary>
    private const int OUTPUT_INDEX = 0;

    /// <summary>
    /// Created in Initialize, so every instance has exactly one output. CopyFrom rebuilds it so
    /// that it points at this node and not at the source.
    /// </summary>
    private XmcExtractionOutput _output;

    /// <inheritdoc cref="XmcConfigurationNodeBase.NodeType"/>
    protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcTimeDomainExtraction;

    /// <inheritdoc/>
    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The parent <see cref="XmcDynamicProcessingBlock"/> of this <see cref="XmcTimeDomainExtraction"/>.
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public XmcDynamicProcessingBlock ProcessingBlock => this.GetValue<XmcDynamicProcessingBlock>(nameof(this.ProcessingBlock));

    /// <inheritdoc/>
    public override XmcExtractionType ExtractionType => XmcExtractionType.TimeDomain;

    /// <summary>
    /// Represents the configured <see cref="ch.AlraBex.Lantaria.Rectifier"/>.
    /// </summary>
    public Rectifier Rectifier { get; set; }

    /// <summary>
    /// The single output of this <see cref="XmcTimeDomainExtraction"/>.
    /// </summary>
    public XmcExtractionOutput Output => this._output;

    /// <inheritdoc/>
    public override ReadOnlyCollection<XmcExtractionOutput> Outputs => (new List<XmcExtractionOutput> { this._output }).AsReadOnly();

    /// <summary>
    /// Returns the extraction <see cref="ch.AlraBex.Lantaria.Rectifier"/> that are currently supported for this <see cref="XmcExtractionProcessing"/>.
    /// </summary>
    public static Rectifier[] SupportedRectifiers =>
      [
        SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak,
        SystemRectifierProvider.TimeDomain.TrueRms.Rms,
        SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak,
        SystemRectifierProvider.TimeDomain.Minimum,
        SystemRectifierProvider.TimeDomain.Maximum,
        SystemRectifierProvider.TimeDomain.Mean,
        SystemRectifierProvider.TimeDomain.CommonModeVoltage,
        SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage,
      ];

    /// <summary>
    /// Creates a new instance of type <see cref="XmcTimeDomainExtraction"/>.
    /// </summary>
    public XmcTimeDomainExtraction()
    {
      // The default rectifier is ScaledPeak, which is measured as itself, so no rectifier
      // conversion is needed until the user picks another one.
      this.Rectifier = SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak;
      this.Initialize();
    }

    /// <summary>
    /// Used only by the persistence factory, which passes the stored id. The persisted Rectifier
    /// overwrites the default afterwards.
    /// </summary>
    private XmcTimeDomainExtraction(Guid id)
      : base(id)
    {
      this.Rectifier = SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak;
      this.Initialize();
    }

    /// <inheritdoc/>
    protected override void CopyFrom(ConfigurationNode sourceNode,
      ConfigCloneManager cloneManager)
    {
      // Base state is copied first, so that the Rectifier and output set here are not overwritten
      // by it.
      base.CopyFrom(sourceNode, cloneManager);

      if (sourceNode is XmcTimeDomainExtraction sourceTimeDomainExtraction)
      {
        this.Rectifier = sourceTimeDomainExtraction.Rectifier;

        if (sourceTimeDomainExtraction._output != null)
        {
          // Keeps the source index but takes this node as the owner. Reusing the source output
          // would tie the clone to the original node.
          this._output = new XmcExtractionOutput(this, sourceTimeDomainExtraction._output.Index);
        }
      }
    }

    /// <summary>
    /// Returns the <see cref="ch.AlraBex.Lantaria.PhysicalQuantity"/> of the specified output.
    /// </summary>
    /// <param name="outputIndex">Index of the output for which to retrieve the <see cref="ch.AlraBex.Lantaria.PhysicalQuantity"/>.</param>
    /// <remarks>
    /// <para>
    /// Summary of the following code:
    /// <br/>
    /// The <see cref="ch.AlraBex.Lantaria.PhysicalQuantity"/> depends on the choice of the specified <see cref="ch.AlraBex.Lantaria.Rectifier"/>:
    /// <list type="bullet">
    /// <item>
    /// <description>If the configured <see cref="ch.AlraBex.Lantaria.Rectifier"/> is one of the following, then use the physical quantity from the measured data:
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="SystemRectifierProvider.TimeDomain.TrueRms.Rms"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="SystemRectifierProvider.TimeDomain.Minimum"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="SystemRectifierProvider.TimeDomain.Maximum"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="SystemRectifierProvider.TimeDomain.Mean"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak"/></description>
    /// </item>
    /// <item>
    /// <description><see cref="SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage"/></description>
    /// </item>
    /// </list>
    /// </description>
    /// </item>
    /// <item>
    /// <description>If the configured <see cref="ch.AlraBex.Lantaria.Rectifier"/> is <see cref="SystemRectifierProvider.TimeDomain.CommonModeVoltage"/>, then use the <see cref="ch.AlraBex.Lantaria.PhysicalQuantity"/> from the input <see cref="ch.AlraBex.Lantaria.Sensitivity"/>.</description>
    /// </item>
    /// <item>
    /// <description>Throw a <see cref="NotSupportedException"/> for all other <see cref="ch.AlraBex.Lantaria.Rectifier"/>.</description>
    /// </item>
    /// </list>
    /// </para>
    /// </remarks>
    /// <exception cref="ArgumentOutOfRangeException">The specified <paramref name="outputIndex"/> is not supported by this <see cref="XmcExtractionProcessing"/>.</exception>
    /// <exception cref="NotSupportedException">Measured data with the specified <see cref="ch.AlraBex.Lantaria.Rectifier"/> are not supported by this <see cref="XmcExtractionProcessing"/>.</exception>
    internal override PhysicalQuantity GetPhysicalQuantity(int outputIndex)
    {
      // Any index other than the output's index is rejected at the bottom.
      if (outputIndex == this._output.Index)
      {
        if (Rectifier == SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak
          || Rectifier == SystemRectifierProvider.TimeDomain.TrueRms.Rms
          || Rectifier == SystemRectifierProvider.TimeDomain.Minimum
          || Rectifier == SystemRectifierProvider.TimeDomain.Maximum
          || Rectifier == SystemRectifierProvider.TimeDomain.Mean
          || Rectifier == SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak
          || Rectifier == SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage)
        {
          // Every rectifier except CommonModeVoltage reports in the measured quantity of the
          // time-domain signal.
          return ProcessingBlock.GetTimeDomainPhysicalQuantity();
        }
        else if (Rectifier == SystemRectifierProvider.TimeDomain.CommonModeVoltage)
        {
          // Common-mode voltage is electrical, so it follows the channel's electrical sensitivity
          // quantity. This returns null when there is no input channel.
          return ProcessingBlock.InputChannel?.SensitivityElectricalQuantity;
        }
        else
        {
          // A rectifier outside this list, including one set directly on the property, has no
          // known quantity.
          throw new NotSupportedException();
        }
      }

      throw new ArgumentOutOfRangeException(nameof(outputIndex));
    }

    /// <inheritdoc/>
    /// <exception cref="ArgumentOutOfRangeException">The specified <paramref name="outputIndex"/> is not supported by this <see cref="XmcExtractionProcessing"/>.</exception>
    /// <exception cref="NotSupportedException">Measured data with the specified <see cref="ch.AlraBex.Lantaria.Rectifier"/> are not supported by this <see cref="XmcExtractionProcessing"/>.</exception>
    internal override PhysicalValue GetDefaultMinFullDisplayValue(int outputIndex)
    {
      // This hard-codes 0 rather than OUTPUT_INDEX. The two must stay equal.
      if (outputIndex == 0)
      {
        // With no channel or no lower measurement limit there is no default, and the method
        // returns null instead of throwing.
        if (ProcessingBlock?.InputChannel != null &&
          ProcessingBlock.InputChannel.MinFullMeasurementValue != null)
        {
          var physicalQuantity = GetPhysicalQuantity(0);

          if (physicalQuantity is not null)
          {
            PhysicalValue inputMinFullMeasurementValue;

            // Minimum, Maximum and Mean can go negative, so the channel's lower limit applies. The
            // other rectifiers produce magnitudes and start at zero.
            if (Rectifier == ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain.Minimum ||
              Rectifier == ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain.Maximum ||
              Rectifier == ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain.Mean)
            {
              inputMinFullMeasurementValue = ProcessingBlock.InputChannel.MinFullMeasurementValue.ConvertToWithFallback(physicalQuantity.DefaultUnit);
            }
            else
            {
              inputMinFullMeasurementValue = new PhysicalValue(0.0F, physicalQuantity.DefaultUnit);
            }

            // The value is expressed in the measured-data rectifier and converted to the user's
            // rectifier. For example, PeakPeak is measured as ScaledPeak, so the limit is rescaled
            // from peak to peak-peak before rounding.
            return new PhysicalValue(
              this.GetMeasuredDataRectifier(0).ConvertTo(this.GetPreferredRectifier(0), inputMinFullMeasurementValue.Value),
              inputMinFullMeasurementValue.Unit).RoundSignificantDigits();
          }

          return null;
        }

        return null;
      }
      else
      {
        throw new ArgumentOutOfRangeException(nameof(outputIndex), "This XmcXxxxExtraction supports only one output with index = 0");
      }
    }

    /// <inheritdoc/>
    internal override PhysicalValue GetDefaultMaxFullDisplayValue(int outputIndex)
    {
      if (outputIndex == XmcTimeDomainExtraction.OUTPUT_INDEX)
      {
        if (this.ProcessingBlock?.InputChannel != null && this.ProcessingBlock.InputChannel.MaxFullMeasurementValue != null)
        {
          PhysicalQuantity physicalQuantity = this.GetPhysicalQuantity(XmcTimeDomainExtraction.OUTPUT_INDEX);

          if (physicalQuantity != null)
          {
            // Common-mode voltage uses the channel range as it is, with no unit or rectifier
            // conversion.
            if (this.Rectifier == SystemRectifierProvider.TimeDomain.CommonModeVoltage)
            {
              return this.ProcessingBlock.InputChannel.Range;
            }

            // The conversion falls back rather than failing when the channel unit cannot be
            // converted to the default unit of the quantity.
            var maxFullMeasurementValue =
              this.ProcessingBlock.InputChannel.MaxFullMeasurementValue.ConvertToWithFallback(physicalQuantity.DefaultUnit);

            var inputMaxFullMeasurementValue =
              new PhysicalValue(
                this.GetMeasuredDataRectifier(0).ConvertTo(
                  this.GetPreferredRectifier(0),
                    maxFullMeasurementValue.Value),
                maxFullMeasurementValue.Unit);

            return inputMaxFullMeasurementValue.RoundSignificantDigits();
          }

          return null;
        }

        return null;
      }
      else
      {
        throw new ArgumentOutOfRangeException(nameof(outputIndex), "This XmcXxxxExtraction supports only one output with index = 0");
      }
    }

    /// <summary>
    /// Gets the <see cref="ch.AlraBex.Lantaria.Rectifier"/> choosen by the user for the specified output.
    /// </summary>
    /// <param name="outputIndex">Index of the output for which to retrieve the <see cref="ch.AlraBex.Lantaria.Rectifier"/>.</param>
    /// <returns>The <see cref="ch.AlraBex.Lantaria.Rectifier"/> choosen by the user for the specified output.</returns>
    /// <exception cref="NotSupportedException">The specified <paramref name="outputIndex"/> is not supported by this <see cref="XmcExtractionProcessing"/>.</exception>
    internal override Rectifier GetPreferredRectifier(int outputIndex)
    {
      if (outputIndex == 0)
      {
        return this.Rectifier;
      }

      throw new NotSupportedException();
    }

    /// <inheritdoc/>
    /// <exception cref="NotSupportedException"/>
    internal override Rectifier GetMeasuredDataRectifier(int outputIndex)
    {
      if (outputIndex == 0)
      {
        // This maps the user rectifier to the one the device actually measures. Peak-peak values
        // are derived from ScaledPeak data, and ScaledAverage from Rms data. All other rectifiers
        // are measured directly.
        if (Rectifier == SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak)
        {
          return SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak;
        }
        else if (Rectifier == SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak)
        {
          return SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak;
        }
        else if (Rectifier == SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage)
        {
          return SystemRectifierProvider.TimeDomain.TrueRms.Rms;
        }

        return this.Rectifier;
      }
      else
      {
        throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Shared by both constructors so that _output is never null after construction.
    /// </summary>
    private void Initialize()
    {
      this._output = new XmcExtractionOutput(this, XmcTimeDomainExtraction.OUTPUT_INDEX);
    }

    /// <summary>
    /// Persistence definition for <see cref="XmcTimeDomainExtraction"/>.
    /// </summary>
    public static readonly PersistedElementDefinition<XmcTimeDomainExtraction> PersistanceDefinition =
      new PersistedElementDefinition<XmcTimeDomainExtraction>("TimeDomainExtraction",
        new IPropertyDefinition<XmcTimeDomainExtraction>[]
        {
          new ObjectDefinition<XmcTimeDomainExtraction, Rectifier>(
            nameof(XmcTimeDomainExtraction.Rectifier),
            n => n.Rectifier,
            (n, v) => n.Rectifier = v,
            true),
        },
        id => new XmcTimeDomainExtraction(id),
        XmcExtractionProcessing.PersistanceDefinition);
  }
}
