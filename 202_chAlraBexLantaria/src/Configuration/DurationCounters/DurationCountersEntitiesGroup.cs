/*
 * Keeps one duration counter data entity for each input entity of the parent
 * DurationCountersGroup, together with a threshold value and a rectifier. When the parent group is
 * set, HandleAfterNewValueSet syncs DataCounters with the group's InputEntities and tries to pick
 * a rectifier that all inputs share. It then watches InputEntities so it can try again while
 * Rectifier is still null. Names are built by swapping the %PB, %DE and %TH placeholders for the
 * processing block name, the data entity name and the threshold text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.NotifyPropertyChange;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
	public class DurationCountersEntitiesGroup : ConfigurationNode
	{
		public const string NAME_PLACEHOLDER_THRESHOLD = "%TH";
		private const string NAME_PLACEHOLDER_PROCESSING_BLOCK = "%PB";
		private const string NAME_PLACEHOLDER_DATA_ENTITY = "%DE";

		private ObjectWatcher _inputEntitiesObjectWatcher;

		/// <summary>
		/// Persists ThresholdValue, Rectifier and DataCounters on top of the base node definition;
		/// loaded counters are added one by one, and new instances are built with the Guid
		/// constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<DurationCountersEntitiesGroup> PersistanceDefinition =
			new PersistedElementDefinition<DurationCountersEntitiesGroup>(
				nameof(DurationCountersEntitiesGroup),
				new IPropertyDefinition<DurationCountersEntitiesGroup>[]
				{
					new ObjectDefinition<DurationCountersEntitiesGroup, PhysicalValue>(
						nameof(ThresholdValue),
						n => n.ThresholdValue,
						(n, v) => n.ThresholdValue = v,
						true),
					new ObjectDefinition<DurationCountersEntitiesGroup, Rectifier>(
						nameof(Rectifier),
						n => n.Rectifier,
						(n, v) => n.Rectifier = v,
						true),
					new CollectionDefinition<DurationCountersEntitiesGroup, DurationCountersScalarDataEntity>(
						nameof(DataCounters),
						n => n.DataCounters,
						(n, v) => n.DataCounters.Add(v),
						(n, v) => n.DataCounters.Remove(v),
						true)
				},
				id => new DurationCountersEntitiesGroup(id),
				ConfigurationNode.PersistanceDefinition);

		/// <summary>
		/// Gives "%PB %DE %TH", joined with single spaces.
		/// </summary>
		public static readonly string NamePostFixPlaceholders = string.Join(
			" ",
			NAME_PLACEHOLDER_PROCESSING_BLOCK,
			NAME_PLACEHOLDER_DATA_ENTITY,
			NAME_PLACEHOLDER_THRESHOLD);

		protected override ConfigurationNodeType NodeType => DurationCountersConfigurationNodeTypeProvider.DurationCountersEntitiesGroup;
		/// <summary>
		/// Threshold text followed by a space and the rectifier abbreviation; when Rectifier is
		/// null the text ends with the space.
		/// </summary>
		public string ThresholdString => $"{ThresholdValue} {(Rectifier == null ? string.Empty : Rectifier.Abbreviation)}";
		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty(nameof(Parent))]
		public DurationCountersGroup DurationCountersGroup => GetValue<DurationCountersGroup>(nameof(DurationCountersGroup));

		public ItemCollection<DurationCountersScalarDataEntity> DataCounters { get => GetValue<ItemCollection<DurationCountersScalarDataEntity>>(nameof(DataCounters)); set => SetValue(value); }

		/// <summary>
		/// Requires DurationCountersGroup to be set. Returns null when the group has no inputs, or
		/// when its inputs have more than one distinct quantity.
		/// </summary>
		public PhysicalQuantity PhysicalQuantity
		{
			get
			{
				if (DurationCountersGroup.InputEntities.Any())
				{
					var physicalQuantities = DurationCountersGroup.InputEntities.Select(e => e.PhysicalQuantity).Distinct();
					return physicalQuantities.Count() == 1 ? physicalQuantities.SingleOrDefault() : null;
				}
				return null;
			}
		}

		public Rectifier Rectifier { get; set; }

		/// <summary>
		/// Starts at 0 with NoUnit; InitializeCounterDataEntities replaces NoUnit with the default
		/// unit of the shared physical quantity, if there is one.
		/// </summary>
		public PhysicalValue ThresholdValue { get; set; } = new(0, SystemUnitsProvider.Units.NoUnit, true);

		public DurationCountersEntitiesGroup()
		{
			DataCounters = [];
		}

		public DurationCountersEntitiesGroup(Guid id) : base(id)
		{
			DataCounters = [];
		}

		/// <summary>
		/// A null entity or block passes null names, and string.Replace with a null new value
		/// removes the placeholder.
		/// </summary>
		public string FillPlaceholdersAndGetName(IDataEntity inputEntity)
		{
			return FillPlaceholdersAndGetName(
				Name,
				inputEntity?.ProcessingBlock?.Name,
				inputEntity?.Name,
				ThresholdString);
		}

		/// <summary>
		/// Example: "Count %PB %DE" with block "B1" and entity "E1" becomes "Count B1 E1".
		/// </summary>
		public static string FillPlaceholdersAndGetName(string durationCounterEntitiesGroupName, string inputProcessingBlockName, string inputDataEntityName, string thresholdString)
		{
			return durationCounterEntitiesGroupName
				.Replace(NAME_PLACEHOLDER_PROCESSING_BLOCK, inputProcessingBlockName)
				.Replace(NAME_PLACEHOLDER_DATA_ENTITY, inputDataEntityName)
				.Replace(NAME_PLACEHOLDER_THRESHOLD, thresholdString);
		}

		public T GetProcessingBlock<T>() where T : ProcessingBlock
		{
			return DurationCountersGroup?.ProcessingBlock as T;
		}

		/// <summary>
		/// Only data entities are handled here; every counter bound to that entity is dropped, and
		/// this node is added to modifiedObjects once if any counter was dropped.
		/// </summary>
		public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
		{
			if (objToRemove is IDataEntity dataEntity)
			{
				var changed = false;
				// ToArray takes a snapshot so DataCounters can be changed inside the loop.
				foreach (var c in DataCounters.Where(dt => dataEntity.Equals(dt.InputEntity)).ToArray())
				{
					DataCounters.Remove(c);
					changed = true;
				}

				if (changed)
				{
					modifiedObjects.Add(this);
				}
			}

			base.RemoveReference(objToRemove, modifiedObjects);
		}

		/// <summary>
		/// Requires DurationCountersGroup to be set. Brings DataCounters in line with the group's
		/// inputs: it drops counters whose input has left, adds a counter for each new input, then
		/// fixes the threshold unit and the rectifier.
		/// </summary>
		public void InitializeCounterDataEntities()
		{
			var allInputEntities = DurationCountersGroup.InputEntities;
			// Deferred query; it is only run at the ForEach below, after stale counters are
			// removed.
			var inputEntitiesToAdd = allInputEntities.Where(e => !DataCounters.Select(t => t.InputEntity).Contains(e));

			// Counters with a null InputEntity are kept.
			foreach (var c in DataCounters.Where(e => e.InputEntity != null && !allInputEntities.Contains(e.InputEntity)).ToArray())
			{
				DataCounters.Remove(c);
			}

			inputEntitiesToAdd.ForEach(dataEntity => DataCounters.Add(new DurationCountersScalarDataEntity(dataEntity)));

			if (ThresholdValue.Unit.Equals(SystemUnitsProvider.Units.NoUnit) && PhysicalQuantity != null)
			{
				ThresholdValue.Unit = PhysicalQuantity.DefaultUnit;
			}

			// All is true on an empty list, so a group with no inputs also clears Rectifier.
			if (allInputEntities.All(dataEntity => dataEntity.MeasuredDataRectifier == null))
			{
				Rectifier = null;
			}
		}

		/// <summary>
		/// Offers the first input's compatible rectifiers only if every input has a measured data
		/// rectifier and every input's compatible list has the same content; otherwise it returns
		/// an empty sequence.
		/// </summary>
		public IEnumerable<Rectifier> GetPossibleRectifiers()
		{
			if (DurationCountersGroup.InputEntities.Any())
			{
				if (DurationCountersGroup.InputEntities.All(e => e.MeasuredDataRectifier != null))
				{
					var rectifier = DurationCountersGroup.InputEntities.First().MeasuredDataRectifier;
					if (rectifier != null)
					{
						var rectifiers = rectifier.CompatibleRectifiers;
						return DurationCountersGroup.InputEntities.Select(e => e.MeasuredDataRectifier.CompatibleRectifiers).All(e => e.ContentEquals(rectifiers))
							   ? rectifiers
							   : [];
					}
				}
			}

			return [];
		}

		/// <summary>
		/// In the hardware view the owning group is the parent; other views use the base rule.
		/// </summary>
		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			return view.Equals(ConfigurationView.Hardware) ? DurationCountersGroup : base.GetParent(view);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			children.AddRange(DataCounters);
		}

		/// <summary>
		/// Both rectifier and threshold problems are reported at activation-error level.
		/// </summary>
		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);
			this.ValidateProperty(f => f.Rectifier, ValidationResultLevel.ActivationError, "DurationCounterRectifier",
								  new DurationCounterEntitiesGroupRectifierValidator(), results);
			this.ValidateProperty(f => f.ThresholdValue, ValidationResultLevel.ActivationError, "DurationCounterThreshold",
								  new DurationCounterEntitiesGroupUnitValidator(), results);
		}

		protected override void GetParents(List<IConfigurationNode> parents)
		{
			base.GetParents(parents);

			if (DurationCountersGroup != null)
			{
				parents.Add(DurationCountersGroup);
			}
		}

		/// <summary>
		/// When the group changes, the watcher on the old group is removed. With a new group,
		/// counters are synced first, then a rectifier is chosen, then InputEntities is watched.
		/// </summary>
		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			if (propertyName == nameof(DurationCountersGroup))
			{
				if (previousValue is DurationCountersGroup && _inputEntitiesObjectWatcher != null)
				{
					RemoveInputEntitiesWatcher();
				}

				if (newValue is DurationCountersGroup durationCountersGroup)
				{
					InitializeCounterDataEntities();
					InitializeRectifier();
					AddInputEntitiesWatcher(durationCountersGroup);
				}
			}
		}

		/// <summary>
		/// Counters are cloned through cloneManager, while the threshold and rectifier are assigned
		/// straight from the source.
		/// </summary>
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is DurationCountersEntitiesGroup entitiesGroup)
			{
				ThresholdValue = entitiesGroup.ThresholdValue;
				Rectifier = entitiesGroup.Rectifier;
				foreach (var dataEntity in entitiesGroup.DataCounters)
				{
					DataCounters.Add(cloneManager.GetClone(dataEntity));
				}
			}
		}

		/// <summary>
		/// Does nothing if a rectifier is already set. It takes the inputs' PreferredRectifier only
		/// when all inputs agree on one value, then stops watching. If every preferred value is
		/// null, Distinct still gives one value, so Rectifier stays null and the watcher is
		/// removed.
		/// </summary>
		private void InitializeRectifier()
		{
			if (Rectifier == null)
			{
				if (DurationCountersGroup.InputEntities.Any())
				{
					if (DurationCountersGroup.InputEntities.Select(e => e.PreferredRectifier).Distinct().Count() == 1)
					{
						Rectifier = DurationCountersGroup.InputEntities.First().PreferredRectifier;
						RemoveInputEntitiesWatcher();
					}
				}
			}
		}

		/// <summary>
		/// Runs when the watched group's InputEntities change; it retries rectifier selection only
		/// while none is chosen.
		/// </summary>
		private void OnInputEntitiesObjectWatcherObjectChanged(ObjectWatcher objectWatcher, ObjectChangedEventArgs args)
		{
			if (Rectifier == null)
			{
				InitializeRectifier();
			}
		}

		private void AddInputEntitiesWatcher(DurationCountersGroup durationCountersGroup)
		{
			// Watches only the InputEntities property of the given group.
			_inputEntitiesObjectWatcher = new ObjectWatcher(durationCountersGroup, false, nameof(DurationCountersGroup.InputEntities));
			_inputEntitiesObjectWatcher.ObjectChanged += OnInputEntitiesObjectWatcherObjectChanged;
		}

		/// <summary>
		/// Unsubscribes before disposing and clears the field, so later calls do nothing.
		/// </summary>
		private void RemoveInputEntitiesWatcher()
		{
			if (_inputEntitiesObjectWatcher != null)
			{
				_inputEntitiesObjectWatcher.ObjectChanged -= OnInputEntitiesObjectWatcherObjectChanged;
				_inputEntitiesObjectWatcher.Dispose();
				_inputEntitiesObjectWatcher = null;
			}
		}
	}
}
