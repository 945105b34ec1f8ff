/*
 * A server processing block that owns a collection of static data entities and presents itself as
 * a multi-point. Its single points are gathered from the points of those entities' source
 * entities. Changes to the collection raise SinglePointsChanged. It also keeps a two-way link with
 * a machinery node, and that node's Points list is updated whenever the link changes. Persistence
 * stores the point name and the entities. Validation requires a unique name among active blocks on
 * the server and at least one entity that is not locally disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath;

public class ProcessingBlock : ServerProcessingBlock, IMultiPoint, IPoint
{
	#region Events

	/// <summary>
	/// Raised for every change to the collection created in Initialize, since the single points are
	/// derived from it.
	/// </summary>
	public event EventHandler SinglePointsChanged;

	#endregion events

	#region Persistence

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public static readonly PersistedElementDefinition<ProcessingBlock> PersistanceDefinition;

	#endregion Persistence

	#region Properties

	protected override ConfigurationNodeType NodeType
	{
		get { return ConfigurationNodeTypeProvider.ProcessingBlock; }
	}

	#endregion Properties

	#region Contained Entities Definition

	public ItemCollection<StaticDataEntity> Entities
	{
		get { return GetValue<ItemCollection<StaticDataEntity>>(nameof(Entities)); }
		set { SetValue(value); }
	}

	#endregion Contained Entities Definition

	#region Methods

	public override void GetEntities<TEntityType>(Dictionary<System.Guid, TEntityType> entities)
	{
		// Only entities of TEntityType are added, and TryAdd keeps the first entry per Id, so
		// existing keys are never overwritten.
		Entities.OfType<TEntityType>().ForEach(e => entities.TryAdd(e.Id, e));
	}

	public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
	{
		RemoveReference(Entities, objToRemove, modifiedObjects);

		if (ReferenceEquals(objToRemove, AssociatedMachineryNode))
		{
			// Going through the property also removes this block from the old node's Points list.
			AssociatedMachineryNode = null;
		}

		base.RemoveReference(objToRemove, modifiedObjects);
	}

	#endregion Methods

	#region IPoint implementation

	IEnumerable<ISinglePoint> IMultiPoint.SinglePoints
	{
		get
		{
			// A set, so a point reached through several entities is returned once.
			HashSet<ISinglePoint> points = new HashSet<ISinglePoint>();

			foreach (StaticDataEntity entity in Entities)
			{
				foreach (IDataEntity e in entity.SourceEntities.OfType<IDataEntity>().ToArray())
				{
					// Null points, or points that are neither single nor multi, match no case and
					// are skipped.
					switch (e.Point)
					{
						case ISinglePoint sp:
							points.Add(sp);
							break;
						case IMultiPoint mp:
							// A multi-point is flattened one level into its own single points.
							foreach (ISinglePoint p in mp.SinglePoints)
							{
								points.Add(p);
							}

							break;
					}
				}
			}

			return points;
		}
	}

	public string PointName
	{
		get
		{
			if (string.IsNullOrEmpty(_pointName))
			{
				// The empty name is replaced lazily and cached. For example, if Name is "B1" at
				// the first read, PointName stays "B1" after a later rename to "B2".
				_pointName = Name;
			}

			return _pointName;
		}
		set { _pointName = value; }
	}

	PointType IPoint.PointType => PointType.MultiPoint;

	private string _pointName;

	public override string GetName(ConfigurationView configurationView)
	{
		// Only the hardware view shows Name; every other view, including a null view, shows
		// PointName.
		return !Equals(configurationView, ConfigurationView.Hardware) ? PointName : Name;
	}

	bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
	{
		return true;
	}

	Dictionary<System.Guid, TEntity> IPoint.GetEntities<TEntity>() => GetEntities<TEntity>();

	#endregion IPoint implementation

	#region Associated Machinery Header

	private MachineryConfigurationNode _associatedMachineryNode;

	public MachineryConfigurationNode AssociatedMachineryNode
	{
		get { return _associatedMachineryNode; }
		set
		{
			// Assigning the same node again leaves both lists untouched.
			if (!ReferenceEquals(_associatedMachineryNode, value))
			{
				// The Contains checks keep the Points lists free of duplicates. Assigning null
				// only detaches this block from the old node.
				if (_associatedMachineryNode is not null && _associatedMachineryNode.Points.Contains(this))
				{
					_associatedMachineryNode.Points.Remove(this);
				}

				_associatedMachineryNode = value;

				if (value is not null && !value.Points.Contains(this))
				{
					value.Points.Add(this);
				}
			}
		}
	}

	#endregion Associated Machinery Header

	#region EntityHelper

	public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
	{
		// Takes the alarm state entity from each static data entity that owns states, and
		// materializes the list at once.
		return GetEntities<IStaticDataEntity>().Values.OfType<IAlarmStateEntityOwner>().Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList();
	}

	public IEnumerable<IAlarm> GetSourceAlarms()
	{
		return GetEntities<IStaticDataEntity>().Values.SelectMany(e => e.Alarms).ToList();
	}

	#endregion EntityHelper

	#region Construction and Initialization

	static ProcessingBlock()
	{
		PersistanceDefinition = new PersistedElementDefinition<ProcessingBlock>(nameof(ProcessingBlock),
			new IPropertyDefinition<ProcessingBlock>[]
			{
				new ObjectDefinition<ProcessingBlock, string>(nameof(PointName), e => e.PointName, (e, v) => e.PointName = v, true),
				new CollectionDefinition<ProcessingBlock, StaticDataEntity>(nameof(Entities), e => e.Entities, (e, v) => e.Entities.Add(v), (e, v) => e.Entities.Remove(v), true)
			},
			id => new ProcessingBlock(id), ServerProcessingBlock.PersistanceDefinition, null);
	}

	public ProcessingBlock()
	{
		Initialize();
		CreateStateEntities();
	}

	public ProcessingBlock(System.Guid id) : base(id)
	{
		Initialize();
	}

	private void Initialize()
	{
		Entities = new ItemCollection<StaticDataEntity>();
		// Without this subscription, SinglePointsChanged would never fire.
		Entities.CollectionChanged += OnEntitiesCollectionChanged;
	}

	private void CreateStateEntities()
	{
		StateEntities.Add(new LantariaAlarmStateEntity());
	}

	#endregion Construction and Initialization


	#region ConfigurationNode overrides

	public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
	{
		return null;
	}

	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);

		if (sourceNode is ProcessingBlock source)
		{
			// Reading source.PointName also fills the source's name from its Name if it was empty.
			PointName = source.PointName;

			foreach (StaticDataEntity entity in source.Entities)
			{
				// Each entity is cloned through the clone manager and appended after any entities
				// already present.
				Entities.Add(cloneManager.GetClone(entity));
			}
		}
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		base.GetChildren(children);

		Entities.ForEach(children.Add);
	}

	public override IConfigurationNode GetParent(ConfigurationView view)
	{
		// In the machinery view the parent is the associated node, which may be null.
		return view.Equals(ConfigurationView.Machinery) ? AssociatedMachineryNode : base.GetParent(view);
	}

	protected override void ValidateNode(ValidationResultCollection results)
	{
		base.ValidateNode(results);

		PointValidationHelper.Validate(this, results);

		// Blocks that are not active and this block itself are excluded, so only clashes with
		// other active blocks on the same server give an activation error.
		this.ValidateProperty(pb => pb.Name, ValidationResultLevel.ActivationError, ValidationResultMessageProvider.ProcessingBlockDuplicatedName, nameof(Name),
			new UniqueValidator<ProcessingBlock, string>(pb => pb.Server.ProcessingBlocks.ActiveElements.OfType<ProcessingBlock>().Where(b =>
				!ReferenceEquals(b, this)), s => s.IsActive), results);

		// At least one entity that is not locally disabled is required, because the count must be
		// greater than zero.
		this.ValidateProperty<ProcessingBlock, IEnumerable<StaticDataEntity>>(e => e.Entities, ValidationResultLevel.ActivationError, nameof(Entities),
			new CountValidator<ProcessingBlock, StaticDataEntity>(ComparisonOperator.Greater, 0, CountValidator<StaticDataEntity>.IsNotLocalyDisabled), results);
	}

	#endregion ConfigurationNode overrides

	#region Private Methods

	private void OnEntitiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		SinglePointsChanged?.Invoke(this, EventArgs.Empty);
	}

	#endregion Private Methods
}
