/*
 * Holds the sampling mode and bandwidth shared by all sampling settings, storing both through the
 * inherited GetValue/SetValue property store. A change of Mode is caught in HandleAfterNewValueSet
 * and resets Bandwidth to that mode's default. BandwidthPhysicalValue pairs the bandwidth number
 * with a unit chosen from the mode. Derived classes supply Rate.
 */
using ProtoBuf;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

[ProtoContract]
public abstract class SamplingSettingsBase : ConfigurationNodeChild, ISamplingSettings
{
    public abstract float Rate { get; set; }

    #region Public Fields

    /// <summary>
    /// 20E+3f is 20000 Hz, the default bandwidth in fixed-frequency mode. HandleAfterNewValueSet
    /// also uses it for any mode other than OrderTracked.
    /// </summary>
    public const float DEFAULT_FIXED_FREQUENCY_BANDWIDTH = 20E+3f;

    #endregion Public Fields

    #region Public Properties

    [XmlAttribute]
    [ProtoMember(1)]
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.Acquisition))]
    public SamplingMode Mode
    {
        get => GetValue<SamplingMode>(nameof(Mode));
        set => SetValue(value, nameof(Mode));
    }

    [XmlAttribute]
    [ProtoMember(2)]
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.Bandwidth))]
    public float Bandwidth
    {
        get => GetValue<float>(nameof(Bandwidth));
        set => SetValue(value, nameof(Bandwidth));
    }

    /// <summary>
    /// The unit follows Mode: Hertz for FixedFrequency and Orders for OrderTracked. Reading this
    /// property in any other mode throws NotSupportedException.
    /// </summary>
    public PhysicalValue BandwidthPhysicalValue =>
        new(Bandwidth,
            Mode switch
            {
                SamplingMode.FixedFrequency => SystemUnitsProvider.Units.Hertz,
                SamplingMode.OrderTracked => SystemUnitsProvider.Units.Orders,
                _ => throw new NotSupportedException()
            }, true);

    #endregion Public Properties

    #region Private Const Fields

    /// <summary>
    /// This is the default bandwidth for OrderTracked mode, in orders, applied when Mode changes to
    /// it.
    /// </summary>
    private const float DEFAULT_ORDER_TRACKED_BANDWIDTH = 12.5f;

    #endregion Private Const Fields

    #region Protected Constructors

    protected SamplingSettingsBase()
    { }

    /// <summary>
    /// Mode is assigned before Bandwidth, so the reset triggered by the Mode change does not
    /// overwrite the bandwidth passed in.
    /// </summary>
    protected SamplingSettingsBase(SamplingMode mode, float bandwidth)
    {
        Mode = mode;
        Bandwidth = bandwidth;
    }

    #endregion Protected Constructors

    #region Protected Methods

    /// <summary>
    /// The base handler runs first. A Mode change then overwrites Bandwidth; for example, switching
    /// to OrderTracked gives 12.5. Setting Bandwidth comes back through here with a different
    /// property name, so it does not recurse.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        if (propertyName == nameof(Mode))
        {
            Bandwidth = Mode switch
            {
                SamplingMode.OrderTracked => DEFAULT_ORDER_TRACKED_BANDWIDTH,
                _ => DEFAULT_FIXED_FREQUENCY_BANDWIDTH
            };
        }
    }

    #endregion Protected Methods

    #region Public Members

    /// <summary>
    /// Only Mode and Bandwidth are compared; Rate is ignored. The float comparison is exact, so
    /// 12.5f and 12.500001f differ.
    /// </summary>
    public virtual bool Equals(ISamplingSettings other) => other != null && Mode == other.Mode && Bandwidth.Equals(other.Bandwidth);

    #endregion
}
