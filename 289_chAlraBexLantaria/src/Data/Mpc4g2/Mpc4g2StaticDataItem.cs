using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
  /// <summary>
  /// Base for single-value records that carry flags and an optional speed; a null speed means speed
  /// was not measured.
  /// </summary>
  [ProtoContract]
  public abstract class Mpc4g2StaticDataItem : Mpc4g2DataItem, ILantariaStaticDataItem
  {
    #region Instance Fields

    [ProtoMember(1)]
    private readonly Mpc4g2DataFlags _flags;

    /// <summary>
    /// Null means no speed was measured, and the record then reads as speed 0 with IsSpeedAvailable
    /// false; a measured 0 still counts as available.
    /// </summary>
    [ProtoMember(2)]
    private readonly float? _speed;

    #endregion // Instance Fields

    #region Instance Properties

    /// <inheritdoc />
    public override bool IsSpeedAvailable => _speed.HasValue;

    /// <inheritdoc />
    public override float Speed => _speed ?? 0;

    /// <inheritdoc />
    public override Mpc4g2DataFlags Flags => _flags;

    /// <summary>
    /// Gets the data entity.
    /// </summary>
    public IMpc4g2StaticDataEntity Configuration
    {
      // Returns null when the stored configuration does not implement the requested interface.
      get => GetConfiguration<IMpc4g2StaticDataEntity>();
      set => SetConfiguration(value);
    }

    /// <summary>
    /// Read-only through this interface; the configuration can only be set through the typed
    /// property.
    /// </summary>
    IStaticDataEntity ILantariaStaticDataItem.Configuration => GetConfiguration<IStaticDataEntity>();

    #endregion // Instance Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2StaticDataItem" /> class.
    /// </summary>
    /// <param name="identifier">The identifier to use.</param>
    /// <param name="timeStamp">The <see cref="System.DateTime" /> for this item.</param>
    /// <param name="flags">The <see cref="Mpc4g2DataFlags" /> for this item.</param>
    /// <param name="speed">The <see cref="System.Single" /> value describing the rotational speed at the time when the data was acquired or null if speed is not available.</param>
    protected Mpc4g2StaticDataItem(ILantariaDataEntityIdentifier identifier, System.DateTime timeStamp, Mpc4g2DataFlags flags, float ? speed)
      : base(identifier, timeStamp)
    {
      // Flags and speed come from the acquisition and are fixed after construction.
      _flags = flags;
      _speed = speed;
    }

    /// <summary>
    /// INTERNAL USE ONLY: Initializes a new instance of the <see cref="Mpc4g2StaticDataItem"/> class required for serialization.
    /// </summary>
    protected Mpc4g2StaticDataItem()
    {
    }

    #endregion // Constructors
  }
}
