using System;
using System.Xml.Serialization;

using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

/// <summary>   Represents the sampling settings for a hydro acquisition. </summary>
[ProtoContract]
public class HydroSamplingSettings : SamplingSettingsBase, IDefinedObject
{
    #region fields

    /// <summary>   Information describing the element. </summary>
    public static readonly PersistedElementDefinition<HydroSamplingSettings> PersistanceDefinition =
        new PersistedElementDefinition<HydroSamplingSettings>(
            global::StringTable.Get( 20200 ),
            Array.Empty<IPropertyDefinition<HydroSamplingSettings>>(),
            () => new HydroSamplingSettings() );

    /// <summary>   Space required to store one element in a data file. </summary>
    public const int SIZE = 8;

    // For the frequency window sampling, the bandwidth is equivalent anyways
    /// <summary>
    /// Smallest allowed bandwidth in case of fixed bandwidth (=rate) sampling.
    /// </summary>
    public static readonly float MinFixedFrequencyBandwidth = 2.56f * 2.44140625f;

    /// <summary>
    /// Largest allowed bandwidth in case of fixed bandwidth (=rate) sampling.
    /// </summary>
    public static readonly float MaxFixedFrequencyBandwidth = 38146.97f;

    /// <summary>   Allowed bandwidths for all available order tracked samplings. </summary>
    public static readonly float[] AllowedOrderTrackedBandwidths = new float[] { 1.5625f, 3.125f, 6.25f, 12.5f, 25, 50, 100, 200, 400 };

    #endregion

    /// <inheritdoc />
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>   Gets or sets the sampling rate. Calculated from bandwidth when setting. </summary>
    ///
    /// <value> The float rate. </value>
    [XmlAttribute]
    public override float Rate
    {
        // Rate is not stored; it is always derived from Bandwidth, e.g. a bandwidth of 400 gives a
        // rate of 1024.
        get => Bandwidth * 2.56f;
        // Setting Rate overwrites Bandwidth, e.g. a rate of 1024 stores a bandwidth of 400, so the
        // float round trip may not return the exact value that was set.
        set => Bandwidth = value / 2.56f;
    }

    #region constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="HydroSamplingSettings" /> class.
    /// </summary>
    private HydroSamplingSettings()
        : base()
    {
    }

    /// <inheritdoc cref="HydroSamplingSettings()" />
    /// <param name="mode"> The mode. </param>
    /// <param name="bandwidth"> The bandwidth. </param>
    public HydroSamplingSettings( SamplingMode mode, float bandwidth )
        : base( mode, bandwidth )
    {
    }

    /// <inheritdoc cref="HydroSamplingSettings()" />
    /// <param name="rate"> The rate. </param>
    /// <param name="mode"> The mode. </param>
    public HydroSamplingSettings( float rate, SamplingMode mode )
        : base( mode, rate / 2.56f )
    {
    }
    #endregion

    #region methods

    /// <inheritdoc />
    public override bool Equals( ISamplingSettings other )
    {
        // Values are compared within a tolerance rather than exactly. Rate is checked too because
        // the other instance may be another ISamplingSettings type whose rate does not follow the
        // 2.56 factor.
        return other is not null
            && Mode == other.Mode
            && Bandwidth.AlmostEquals( other.Bandwidth )
            && Rate.AlmostEquals( other.Rate );
    }

    /// <inheritdoc />
    public override bool Equals( object obj )
    {
        // Objects that are not ISamplingSettings become null here and so compare as unequal.
        return Equals( obj as ISamplingSettings );
    }

    ///<inheritdoc/>
    public override int GetHashCode()
    {
        // Rate is left out because here it depends only on Bandwidth.
        return Mode.GetHashCode() ^ Bandwidth.GetHashCode();
    }

    #endregion
}
