/*
 * Defines the abstract base for logging rules driven by events. Its static constructor registers a
 * persistence definition under its own element name that adds no properties and chains to
 * EventsStorageRule's definition, so derived rules inherit the persisted properties of that base.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
  using System;
  using System.Linq;

  using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
  using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
  using ch.AlraBex.Lantaria.Persistance.Definitions;


  /// <summary>
  /// Base class for logging rules that are based on events.
  /// </summary>
  public abstract class EventsLoggingRule : EventsStorageRule
  {
    public static readonly PersistedElementDefinition<EventsLoggingRule> PersistanceDefinition;
    private const string PersistedElementName = "eventsLoggingRule";

    #region configuration node

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.EventsLoggingRule;


    #endregion

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    protected EventsLoggingRule()
    { }
    protected EventsLoggingRule(Guid id) : base(id)
    { }

    public virtual IDataEntity[] GetUsedEntities()
    {
      // By default a rule reports no used entities and returns an empty array rather than null.
      // Derived rules override this to list theirs.
      return new IDataEntity[0];
    }

    static EventsLoggingRule()
    {
      // No factory is passed here, as it is for the concrete rules, since an abstract type cannot
      // be instantiated.
      PersistanceDefinition = new PersistedElementDefinition<EventsLoggingRule>(PersistedElementName,
                                                                                Enumerable.Empty<IPropertyDefinition<EventsLoggingRule>>(),
                                                                                EventsStorageRule.PersistanceDefinition);
    }
  }
}
