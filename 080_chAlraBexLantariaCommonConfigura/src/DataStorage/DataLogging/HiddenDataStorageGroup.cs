namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
  using System;

  using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
  using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
  using ch.AlraBex.Lantaria.Persistance.Definitions;


  /// <summary>
  /// This class represents an hidden group for data storage.
  /// The objects that contains this class are not physically represented (visually) inside the configurators.
  /// </summary>
  public class HiddenDataStorageGroup : DataStorageGroupBase
  {
    #region _fields

    /// <summary>
    /// The element definition adds no properties of its own; everything persisted comes from
    /// DataStorageGroupBase.
    /// </summary>
    public static readonly PersistedElementDefinition<HiddenDataStorageGroup> PersistanceDefinition;
    private const string PersistedElementName = "hiddenDataStorageGroup";

    #endregion

    /// <summary>
    /// This is overridden only to store Entities as a property value of this node.
    /// </summary>
    public override ItemCollection<IDataEntity> Entities
    {
      get { return GetValue<ItemCollection<IDataEntity>>(); }
      set { SetValue(value); }
    }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #region cstor

    public HiddenDataStorageGroup()
      : base()
    {
    }

    /// <summary>
    /// Constructor used during persistence of the objects.
    /// </summary>
    /// <param name="id">The identifier of the object to deserialize.</param>
    protected HiddenDataStorageGroup(Guid id) : base(id)
    {
    }

    #endregion

    /// <summary>
    /// Groups of this type are hidden in every configuration view, whatever view is passed in.
    /// </summary>
    public override bool IsHidden(ConfigurationView view)
    {
      return true;
    }

    /// <summary>
    /// An empty property array means that only the base group's properties are written.
    /// </summary>
    static HiddenDataStorageGroup()
    {
      PersistanceDefinition = new PersistedElementDefinition<HiddenDataStorageGroup>(PersistedElementName,
                                                                                     new IPropertyDefinition<HiddenDataStorageGroup>[0],
                                                                                     id => new HiddenDataStorageGroup(id),
                                                                                     DataStorageGroupBase.PersistanceDefinition);
    }
  }
}
