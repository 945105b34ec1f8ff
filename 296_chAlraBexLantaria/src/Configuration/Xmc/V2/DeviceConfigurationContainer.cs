using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.V2
{
  /// <summary>
  /// See summary of <see cref="DeviceData"/> for explanation of what a V2 	version is. This class is a container. 
  /// When V0 version will be gone (See <see cref="DeviceVersionChecker.V0VersionDeviceMinor"/>), 
  /// the V1 versions of each LantariaCard will no longer need and V2 container, and the V2 containers can also be removed/changed altogether.
  /// <para>
  /// <see cref="DeviceData"/> and <see cref="DeviceConfigurationContainer"/> and the xml file produced together for V2 version 
  /// only. V1 version serialization is not changed and IS NOT using these classes.
  /// </para>
  /// </summary>
  public class DeviceConfigurationContainer : IDefinedObject
  {
    /// <summary>
    /// The persisted names come from nameof(Card) and nameof(RackInfo). Renaming either property
    /// changes the stored name, and existing serialized data would no longer map to it. Both
    /// children are set to combine with this owner when persisted. The getter and setter lambdas
    /// are the only path persistence uses to read and write the two properties.
    /// </summary>
    public static readonly PersistedElementDefinition<DeviceConfigurationContainer> PersistanceDefinition = new PersistedElementDefinition<DeviceConfigurationContainer>(nameof(DeviceConfigurationContainer)
      , new ObjectDefinition<DeviceConfigurationContainer, XmcCard>(nameof(Card), c => c.Card, (c, v) => c.Card = v).SetCombineWithOwner(true)
      , new ObjectDefinition<DeviceConfigurationContainer, DeviceRackInfo>(nameof(RackInfo), c => c.RackInfo, (c, v) => c.RackInfo = v).SetCombineWithOwner(true)
    );
    /// <inheritdoc />
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Gets/sets the Xmc card (currently LantariaCard, but in the future other cards also). 
    /// When V0 version will be gone (See <see cref="DeviceVersionChecker.V0VersionDeviceMinor"/>), 
    /// the V1 versions of each LantariaCard will no longer need and V2 container, and the V2 containers can also be removed/changed altogether.
    /// </summary>
    public XmcCard Card { get; set; }

    /// <summary>
    /// Gets/sets the information of the rack/device the <see cref="Card"/> belongs to. Which is the rack/device of the device report/refdata is send for.
    /// </summary>
    public DeviceRackInfo RackInfo { get; set; }

    /// <summary>
    /// Default/persistence ctor. 
    /// </summary>
    public DeviceConfigurationContainer() { }
  }
} 
