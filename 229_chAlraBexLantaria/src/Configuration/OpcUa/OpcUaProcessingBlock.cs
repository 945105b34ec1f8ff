using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.OpcUa.Validation;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using LocalizedDisplayNameAttribute = ch.AlraBex.Lantaria.LocalizedDisplayNameAttribute;
using OpcUaTexts = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa;

[UniqueValidationClass("Device", "Name", OpcUaValidationResultMessageProvider.PROCESSING_BLOCK_NAME_NOT_UNIQUE, Level = ValidationResultLevel.ActivationError)]
public class OpcUaProcessingBlock : ProcessingBlock, ISinglePoint, IPoint, IPointProcessingBlock, IExportableProcessingBlock, IConfigurationNodeSlotElement, IAlarmStateEntityOwner
{
	private const string MinimumPublishingInterval = "00:00:00.100";

	private string _pointName;

	public static readonly PersistedElementDefinition<OpcUaProcessingBlock> PersistanceDefinition = new(
		nameof(OpcUaProcessingBlock),
		new IPropertyDefinition<OpcUaProcessingBlock>[]
		{
			new CollectionDefinition<OpcUaProcessingBlock, OpcUaDataEntity>(nameof(Entities), n => n.Entities, (n, v) => n.Entities.Add(v), (n, v) => n.Entities.Remove(v), true),
			new ObjectDefinition<OpcUaProcessingBlock, Duration>(nameof(PublishingInterval), n => n.PublishingInterval, (n, v) => n.PublishingInterval = v, true),
			new ObjectDefinition<OpcUaProcessingBlock, OpcUaTimestamping>(nameof(Timestamping), n => n.Timestamping, (n, v) => n.Timestamping = v, true),
			new ObjectDefinition<OpcUaProcessingBlock, string>(nameof(PointName), n => n._pointName, (n, v) => n._pointName = v, true)
		},
		id => new OpcUaProcessingBlock(id),
		ProcessingBlock.PersistanceDefinition);

	public static readonly OpcUaProcessingBlockDescriptor Descriptor = new OpcUaProcessingBlockDescriptor(OpcUaConfigurationNodeTypeProvider.OpcUaProcessingBlock.Name, null, null, OpcUaConfigurationNodeTypeProvider.OpcUaProcessingBlock);

	protected override ConfigurationNodeType NodeType => Descriptor.ProcessingBlockNodeType;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	public override CheckState CheckState
	{
		get
		{
			if (IsDisabled)
			{
				return CheckState.NotChecked;
			}
			if (Entities.All(e => !e.IsDisabled))
			{
				return CheckState.Checked;
			}
			return CheckState.PartCheck;
		}
	}

	[DependsOnProperty("Parent")]
	public OpcUaDevice Device => (Slot?.OwningCollection)?.Owner as OpcUaDevice;

	[DependsOnProperty("Parent")]
	public ISlot Slot => GetValue<ISlot>(nameof(Slot));

	public bool CanRemove => true;

	[CountValidation(LogicalOperation.More, 0, OpcUaValidationResultMessageProvider.NUMBER_OF_DATA_ENTITIES_NOT_ZERO, ValidationResultLevel.ActivationError)]
	[OpcUaLicenseClientTagsAndStatesCountValidation(OpcUaValidationResultMessageProvider.TOO_MANY_CLIENT_TAGS_AND_STATES_COMPARING_TO_LICENSE)]
	[LocalizedDisplayName(typeof(OpcUaTexts), nameof(OpcUaTexts.Tags))]
	public ItemCollection<OpcUaDataEntity> Entities
	{
		get => GetValue<ItemCollection<OpcUaDataEntity>>(nameof(Entities));
		set => SetValue(value, nameof(Entities));
	}

	IEnumerable<DataEntity> IExportableProcessingBlock.Entities => Entities;

	[PublishingIntervalValidation(OpcUaValidationResultMessageProvider.PUBLISHING_INTERVAL_OUT_OF_RANGE, MinimumPublishingInterval)]
	[LocalizedDisplayName(typeof(OpcUaTexts), nameof(OpcUaTexts.PublishingInterval))]
	public Duration PublishingInterval
	{
		get => GetValue<Duration>(nameof(PublishingInterval));
		set => SetValue(value, nameof(PublishingInterval));
	}

	[LocalizedDisplayName(typeof(OpcUaTexts), nameof(OpcUaTexts.Timestamping))]
	public OpcUaTimestamping Timestamping
	{
		get => GetValue<OpcUaTimestamping>(nameof(Timestamping));
		set => SetValue(value, nameof(Timestamping));
	}

	PointType IPoint.PointType => PointType.SinglePoint;

	public string PointName
	{
		get
		{
			if (string.IsNullOrEmpty(_pointName))
			{
				_pointName = Name;
			}
			return _pointName;
		}
		set => _pointName = value;
	}

	bool ISinglePoint.HasAngle => false;

	AngleValue ISinglePoint.Angle
	{
		get => null;
		set => throw new InvalidOperationException();
	}

	public MachineryConfigurationNode AssociatedMachineryNode
	{
		get => GetValue<MachineryConfigurationNode>(nameof(AssociatedMachineryNode));
		set => SetValue(value, nameof(AssociatedMachineryNode));
	}

	public OpcUaProcessingBlock()
	{
		Initialize();
		StateEntities.Add(new LantariaAlarmStateEntity());
	}

	private OpcUaProcessingBlock(Guid id)
		: base(id)
	{
		Initialize();
	}

	public override void GetViews(List<ConfigurationView> views)
	{
		if (!views.Contains(ConfigurationView.Hardware))
		{
			views.Add(ConfigurationView.Hardware);
		}
	}

	public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
	{
		return Entities.OfType<IAlarmStateEntityOwner>().Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList();
	}

	public IEnumerable<IAlarm> GetSourceAlarms()
	{
		return Entities.SelectMany(e => e.Alarms).ToList();
	}

	public override string GetName(ConfigurationView configurationView)
	{
		if (!Equals(configurationView, ConfigurationView.Hardware))
		{
			return PointName;
		}
		return Name;
	}

	public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
	{
		Entities.OfType<TEntityType>().ForEach(e => entities.Add(e.Id, e));
	}

	Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
	{
		return this.GetEntities<TEntity>();
	}

	bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
	{
		return true;
	}

	public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
	{
		bool modified = false;
		if (objToRemove is OpcUaDataEntity entity)
		{
			if (Entities.Contains(objToRemove.Id))
			{
				Entities.Remove(entity);
				modified = true;
			}
		}
		else if (objToRemove is MachineryConfigurationNode && AssociatedMachineryNode != null && objToRemove.Id.Equals(AssociatedMachineryNode.Id))
		{
			AssociatedMachineryNode = null;
			modified = true;
		}
		if (modified && !modifiedObjects.Contains(this))
		{
			modifiedObjects.Add(this);
		}
		base.RemoveReference(objToRemove, modifiedObjects);
	}

	public override string GetDefaultName()
	{
		return Slot?.Name;
	}

	protected override bool IsInView(ConfigurationView view)
	{
		return Equals(view, ConfigurationView.Hardware);
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		base.GetChildren(children);
		children.AddRange(Entities);
	}

	protected override void GetParents(List<IConfigurationNode> parents)
	{
		base.GetParents(parents);
		parents.Add(Device);
	}

	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);
		_pointName = null;
		if (sourceNode is OpcUaProcessingBlock source)
		{
			PublishingInterval = source.PublishingInterval;
			Timestamping = source.Timestamping;
			foreach (OpcUaDataEntity entity in source.Entities)
			{
				Entities.Add(cloneManager.GetClone(entity));
			}
		}
	}

	protected override void ValidateNode(ValidationResultCollection results)
	{
		base.ValidateNode(results);
		PointValidationHelper.Validate(this, results);
	}

	public override ValidationRuleSet GetValidationRules()
	{
		ValidationRuleSet baseSet = base.GetValidationRules();
		return new ValidationRuleSet(GetType(), new IValidationRule[]
		{
			new ValueComparisonValidationRule<OpcUaProcessingBlock>(ValidationResultLevel.ActivationError, p => p.Entities.Count, _ => 0, ValueComparisonType.Greater, _ => OpcUaTexts.NumberOfTagsGreaterThanZero)
		}, baseSet);
	}

	protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
	{
		base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
		if (propertyName == nameof(AssociatedMachineryNode))
		{
			if (previousValue is MachineryConfigurationNode previous && previous.Points.Contains(this))
			{
				previous.Points.Remove(this);
			}
			if (newValue is MachineryConfigurationNode next && !next.Points.Contains(this))
			{
				next.Points.Add(this);
			}
		}
	}

	private void Initialize()
	{
		Entities = new ItemCollection<OpcUaDataEntity>();
		PublishingInterval = Duration.FromTimeSpan(TimeSpan.FromSeconds(1));
		Timestamping = OpcUaTimestamping.OpcUaSourceTimestamp;
	}
}
