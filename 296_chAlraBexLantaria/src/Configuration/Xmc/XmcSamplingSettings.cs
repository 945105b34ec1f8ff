using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
  /// <summary>
  /// Represents the settings defining the user chosen sampling.
  /// </summary>
  [ProtoContract]
  public class XmcSamplingSettings : SamplingSettingsBase, IDefinedObject, IDefinitionCapableObject
  {
    /// <summary>
    /// The minimum fixed frequency bandwidth in hertz (Hz) of the sampling.
    /// </summary>
    public static readonly float MinFixedFrequencyBandwidth = 0.001F;

    /// <summary>
    /// The maximum fixed frequency bandwidth in hertz (Hz) of the sampling.
    /// </summary>
    public static readonly float MaxFixedFrequencyBandwidth = 20000.0F;

    /// <summary>
    /// The allowed bandwidths in hertz (Hz) of the sampling for order track.
    /// </summary>
    public static readonly float[] AllowedOrderTrackedBandwidths =
      [145.0F, 209.0F, 301.0F, 433.0F, 625.0F, 898.0F, 1293.0F, 1870.0F, 2696.0F, 3875.0F, 5592.0F];

    /// <summary>
    /// Persistence definition for <see cref="XmcSamplingSettings"/>.
    /// </summary>
    public static readonly PersistedElementDefinition<XmcSamplingSettings> PersistanceDefinition = new PersistedElementDefinition<XmcSamplingSettings>(
      "SamplingSettings",
        new IPropertyDefinition<XmcSamplingSettings>[]
        {
          new ObjectDefinition<XmcSamplingSettings, SamplingMode>(
            nameof(XmcSamplingSettings.Mode),
            n => n.Mode,
            (n, v) => n.Mode = v,
            true),
          new ObjectDefinition<XmcSamplingSettings, float>(
            nameof(XmcSamplingSettings.Bandwidth),
            n => n.Bandwidth,
            (n, v) => n.Bandwidth = v,
            true),
        },
      () => new XmcSamplingSettings());

    /// <summary>
    /// Defines how the <see cref="XmcSamplingSettings"/> should be serialized.
    /// </summary>
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The rate in hertz (Hz) defining the sampling.
    /// <br/>
    /// It is always 2.56 times the <see cref="SamplingSettingsBase.Bandwidth"/>.
    /// </summary>
    [XmlAttribute]
    public override float Rate
    {
      // The factor 2.56 is fixed. For example, a bandwidth of 1000 Hz gives a rate of 2560 Hz.
      get => this.Bandwidth * 2.56F;
      // Setting the rate only rewrites Bandwidth. For example, a rate of 2560 stores a bandwidth
      // of 1000.
      set => this.Bandwidth = value / 2.56F;
    }

    /// <summary>
    /// Create an instance of type <see cref="XmcSamplingSettings"/>.
    /// </summary>
    /// <param name="mode">Defines the <see cref="SamplingSettingsBase.Mode"/> parameter of the <see cref="XmcSamplingSettings"/>.</param>
    /// <param name="bandwidth">Defines the <see cref="SamplingSettingsBase.Bandwidth"/> parameter of the <see cref="XmcSamplingSettings"/>.</param>
    public XmcSamplingSettings(SamplingMode mode, float bandwidth)
      : base(mode, bandwidth)
    {
    }

    /// <summary>
    /// Create an instance of type <see cref="XmcSamplingSettings"/>.
    /// </summary>
    public XmcSamplingSettings()
    {
    }

    /// <inheritdoc/>
    public override bool Equals(ISamplingSettings other)
    {
      // Floats are compared with AlmostEquals because Rate is recomputed from Bandwidth and may
      // differ by rounding. A null other is never equal.
      return other != null && this.Mode == other.Mode &&
        this.Bandwidth.AlmostEquals(other.Bandwidth) &&
        this.Rate.AlmostEquals(other.Rate);
    }

    /// <inheritdoc/>
    public override bool Equals(object obj)
    {
      return this.Equals(obj as ISamplingSettings);
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
      // The hash uses the exact Bandwidth while Equals is tolerant, so two nearly equal bandwidths
      // can be equal yet hash differently.
      return this.Mode.GetHashCode() ^ this.Bandwidth.GetHashCode();
    }

    /// <summary>
    /// Gets an <see cref="XmcSamplingSettings"/> with values computed from the given settings.
    /// </summary>
    public static XmcSamplingSettings GetSamplingSettings(int pointsCountPerRotation, float frequency)
    {
      // Zero points per rotation selects fixed-frequency sampling from the frequency. For example,
      // 2560 Hz gives a bandwidth of 1000 Hz.
      if (pointsCountPerRotation == 0)
      {
        return new XmcSamplingSettings(SamplingMode.FixedFrequency, (frequency / 2.56f));
      }
      else
      {
        // With order tracking, the points per rotation play the role of the rate. For example, 256
        // points gives a bandwidth of 100. The frequency argument is ignored here.
        return new XmcSamplingSettings(SamplingMode.OrderTracked, (pointsCountPerRotation / 2.56f));
      }
    }
  }
}
