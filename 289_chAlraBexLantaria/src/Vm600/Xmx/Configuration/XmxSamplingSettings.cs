namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

using JetBrains.Annotations;

using ProtoBuf;

/// <summary>
/// XMX compatible sampling settings.
/// </summary>
[ProtoContract]
[SuppressMessage("<Pending>", "RCS1163", Justification = "ProtoContract needs parameter-specified constructor.")]
[SuppressMessage("<Pending>", "RCS1139", Justification = "True account.")]
public class XmxSamplingSettings
    : SamplingSettingsBase, IDefinedObject
{
    #region Constants

    /// <summary>
    /// Minimum frequecy settigns value is 6.25f.
    /// </summary>
    public const float MIN_FIXED_FREQUENCY_BANDWIDTH = 6.25f;

    /// <summary>
    /// Maximum frequecy settigns value is 38146.97f.
    /// </summary>
    public const float MAX_FIXED_FREQUENCY_BANDWIDTH = 38146.97f;

    #endregion
    #region Static fields

    /// <summary>
    /// Defines how to serialize/deserialize <see cref="XmxSamplingSettings"/> with XML.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxSamplingSettings> PersistanceDefinition =
        new PersistedElementDefinition<XmxSamplingSettings>(nameof(XmxSamplingSettings), new IPropertyDefinition<XmxSamplingSettings>[]
            {
                new ObjectDefinition<XmxSamplingSettings, SamplingMode>(nameof(Mode), samplingSettings => samplingSettings.Mode, (samplingSettings, mode) => samplingSettings.Mode = mode),
                new ObjectDefinition<XmxSamplingSettings, float>(nameof(Bandwidth), samplingSettings => samplingSettings.Bandwidth, (samplingSettings, bandwidth) => samplingSettings.Bandwidth = bandwidth)
            }, id => new XmxSamplingSettings(), null);

    /// <summary>
    /// The available points per rotation values for order tracked sampling.
    /// </summary>
    public static readonly IEnumerable<float> ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES =
        new[]
            {1f, 2f, 4f, 8f, 16f, 32f, 64f, 128f, 256f};

    #endregion
    #region IDefinedObject Members

    /// <inheritdoc />
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion
    #region ISamplingSettings Members

    /// <inheritdoc />
    public override float Rate { get => this.Bandwidth * 2.56f; set => this.Bandwidth = value / 2.56f; }

    #endregion
    #region Constructors

    /// <summary>
    /// Creates the instance of class <see cref="XmxSamplingSettings"/>.
    /// </summary>
    /// <param name="mode">The <see cref="SamplingMode"/> of the sampling settings.</param>
    /// <param name="bandwidth">The bandwidth of the sampling settings.</param>
    public XmxSamplingSettings(SamplingMode mode, float bandwidth)
        : base(mode, bandwidth)
    {
    }

    /// <summary>
    /// Parameterless constructor used by the persistence definition, which then sets Mode and
    /// Bandwidth through their setters.
    /// </summary>
    public XmxSamplingSettings()
    {
    }

    #endregion
    #region Object Members

    /// <inheritdoc />
    public override bool Equals(ISamplingSettings other)
    {
        // Rate is compared as well as Bandwidth, since another ISamplingSettings may derive its
        // rate differently. A null argument gives false.
        return other != null && this.Mode == other.Mode && this.Bandwidth.AlmostEquals(other.Bandwidth)
                && this.Rate.AlmostEquals(other.Rate);
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        // Any ISamplingSettings with matching values counts as equal. Any other type gives false.
        return this.Equals(obj as ISamplingSettings);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Rate is left out because this class derives it from Bandwidth.
        var hashCode = this.Mode.GetHashCode();
        hashCode = hashCode ^ this.Bandwidth.GetHashCode();
        return hashCode;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Gets the sampling settings from <paramref name="pointsCountPerRotation" /> or <paramref name="frequency" />.
    /// </summary>
    /// <param name="pointsCountPerRotation">The count of points per rotation. If 0, low-pass sampling settings from <paramref name="frequency" /> are returned.</param>
    /// <param name="frequency">The raw frequency in Hz.</param>
    /// <returns>
    /// The <see cref="XmxSamplingSettings" />.
    /// </returns>
    public static XmxSamplingSettings GetSamplingSettings(int pointsCountPerRotation, float frequency)
    {
        // Any non-zero count, even a negative one, selects order tracking and ignores frequency.
        // The value is divided by 2.56 so that Rate gives the count back: 256 points gives
        // bandwidth 100 and Rate 256. In low-pass mode, frequency is taken as the rate: 25600 Hz
        // gives bandwidth 10000.
        return pointsCountPerRotation != 0
                   ? new XmxSamplingSettings(SamplingMode.OrderTracked, pointsCountPerRotation / 2.56f)
                   : new XmxSamplingSettings(SamplingMode.LowPass, frequency / 2.56f);
    }

    /// <summary>
    /// Returns the bandwidth from low-pass filter cut-off frequency.
    /// </summary>
    /// <param name="cutOffFrequencyHz">The low-pass filter cut-off frequency [Hz].</param>
    /// <returns>The sampling bandwidth.</returns>
    /// <remarks>
    /// The result is 20000 divided by a power of two, the smallest such value not below <paramref name="cutOffFrequencyHz"/>.
    /// </remarks>
    [Pure]
    public static float GetBandwidthFromLowPassCutOffFrequency(float cutOffFrequencyHz)
    {
        // Flooring the exponent keeps the result at or above the cut-off. For 3000 Hz, log2(6.67)
        // is about 2.74, so k is 2 and the bandwidth is 5000. For cut-offs above 20000, k goes
        // negative: 30000 Hz gives 40000. A zero cut-off gives 0, and a negative one gives NaN.
        var k = Math.Floor(Math.Log(20000.0f / cutOffFrequencyHz, 2));
        var divisor = Math.Pow(2, k);
        return (float)(20000.0 / divisor);
    }

    #endregion
}
