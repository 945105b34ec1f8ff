/*
 * Holds the persisted data-flagging settings for a configuration node and turns them into flagging
 * triggers. The boolean flags, the severity checkboxes and the configuration filter are stored
 * through the base node's GetValue/SetValue, keyed by DataFlaggingOptionProperties. When Triggers
 * is read, the checked severities are mapped to alarm state values. The data entities are taken
 * either from the whole configuration or from the filter, and each active alarm state entity
 * becomes one trigger carrying those values. Severities maps the trigger values back to severity
 * levels, and the validation rules check the filter's matches and the severity selection.
 */
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Security.Attributes;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
	[ModifiedLantariaClass(LantariaVersion.Lantaria2016V1x2, LantariaModifierType.LantariaModified, "Link with the new measurements/channels selection")]
	public partial class DataFlaggingOptions : ConfigurationNode, IDataFlaggingOptions
	{
		/// <summary>
		/// The paired flags ShouldNotFlag and AllItems are initialized to the negation of these
		/// defaults, so a new instance starts as "do not flag, all items".
		/// </summary>
		private const bool																DEFAULT_SHOULD_FLAG							= false;
		private const bool																DEFAULT_ONLY_SELECTED_ITEMS					= false;

		/// <summary>
		/// A single evaluator shared by every instance, used only by the static
		/// GetFilteredDataEntities during validation.
		/// </summary>
		private static readonly MeasurementsFilterEvaluator								_measurementFilterEvaluator = new MeasurementsFilterEvaluator();

		public static readonly PersistedElementDefinition<DataFlaggingOptions>			PersistanceDefinition;

		public override string Name
		{
			get
			{
				return LogicalExpression.DataFlaggingOptions;
			}
		}

		[XmlPersistedElementDefinition]
		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		/// <summary>
		/// Indicates if behavior True = Flag, False = Not Flag
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "ShouldFlag")]
		public bool ShouldFlag
		{
			get
			{
				// Each flag is stored independently under its own property key; only Initialize
				// and CopyFrom set both flags of a pair together.
				return GetValue<bool>((int) DataFlaggingOptionProperties.ShouldFlag);
			}
			set
			{
				SetValue((int) DataFlaggingOptionProperties.ShouldFlag, value);
			}
		}

		/// <summary>
		/// Indicates if it should not be flagged, true / True = exclusive with ShouldFlag
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "ShouldNotFlag")]
		public bool ShouldNotFlag
		{
			get
			{
				return GetValue<bool>((int) DataFlaggingOptionProperties.ShouldNotFlag);
			}
			set
			{
				SetValue((int) DataFlaggingOptionProperties.ShouldNotFlag, value);
			}
		}

		/// <summary>
		/// If the selection is made on the current selection in the machine tree.
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "OnlySelectedItems")]
		public bool OnlySelectedItems
		{
			get
			{
				return GetValue<bool>((int) DataFlaggingOptionProperties.OnlySelectedItems);
			}
			set
			{
				SetValue((int) DataFlaggingOptionProperties.OnlySelectedItems, value);
			}
		}

		/// <summary>
		/// If the selection is made on all the items attached to the machine tree.
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "AllItems")]
		public bool AllItems
		{
			get
			{
				return GetValue<bool>((int) DataFlaggingOptionProperties.AllItems);
			}
			set
			{
				SetValue((int) DataFlaggingOptionProperties.AllItems, value);
			}
		}

		public IList<DataFlaggingTrigger> Triggers
		{
			get
			{
				// Rebuilt on every read, so each access walks the data entities again and returns
				// a new list; changes to the returned list are not kept.
				return GetTriggersFromFilteredDataEntities();
			}
		}

		public ConfigurationView SelectedConfigurationView { get; set; }
		
		[XmlPersistedValue(false)]
		public Guid SelectedConfigurationViewGuid
		{
			// The view is persisted through its Guid: reading gives the current view's Id, and
			// writing resolves the Guid back to a view with
			// ConfigurationView.GetConfigurationView.
			get { return SelectedConfigurationView.Id; }
			set { SelectedConfigurationView = ConfigurationView.GetConfigurationView(value); }
		}

		public IEnumerable<SeverityLevel> Severities
		{
			get
			{
				// Collects every triggering value from all triggers, removes duplicates and maps
				// each value back to a severity level. Each trigger carries the same value set, so
				// this gives the checked severities when at least one trigger exists and nothing
				// when there are none.
				return
					Triggers
						.SelectMany(trigger => trigger.TriggeringValues)
						.Distinct()
						.Select(guid => StatesDefinitionProvider.AlarmState.GetSeverityLevel(LantariaAlarmStateValue.Get(guid)));
			}
		}

		[XmlPersistedValue]
		public ConfigurationFilter.ConfigurationFilter ConfigurationFilter
		{
			get
			{
				return GetValue<Configuration.ConfigurationFilter.ConfigurationFilter>((int)DataFlaggingOptionProperties.ConfigurationFilter);
			}
			set
			{
				SetValue<Configuration.ConfigurationFilter.ConfigurationFilter>((int)DataFlaggingOptionProperties.ConfigurationFilter, value);
			}
		}

		#region Severity Level

		/// <summary>
		/// Indicated if the out of trend alarm (ex: unavailable) should trigger the data flagging process.
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "SeverityCheckBoxOutOfRange")]
		public bool SeverityLevelOutOfRange
		{
			get
			{
				return GetValue<bool>((int)DataFlaggingOptionProperties.SeverityLevelOutOfRange);
			}
			set
			{
				SetValue((int)DataFlaggingOptionProperties.SeverityLevelOutOfRange, value);
			}
		}

		/// <summary>
		/// Indicated if the normal alarm should trigger the data flagging process.
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "SeverityCheckBoxNormal")]
		public bool SeverityLevelNormal
		{
			get
			{
				return GetValue<bool>((int)DataFlaggingOptionProperties.SeverityLevelNormal);
			}
			set
			{
				SetValue((int)DataFlaggingOptionProperties.SeverityLevelNormal, value);
			}
		}

		/// <summary>
		/// Indicated if the information alarm  should trigger the data flagging process.
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "SeverityCheckBoxInformation")]
		public bool SeverityLevelInformation
		{
			get
			{
				return GetValue<bool>((int)DataFlaggingOptionProperties.SeverityLevelInformation);
			}
			set
			{
				SetValue((int)DataFlaggingOptionProperties.SeverityLevelInformation, value);
			}
		}

		/// <summary>
		/// Indicated if the alert alarm should trigger the data flagging process.
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "SeverityCheckBoxAlert")]
		public bool SeverityLevelAlert
		{
			get
			{
				return GetValue<bool>((int)DataFlaggingOptionProperties.SeverityLevelAlert);
			}
			set
			{
				SetValue((int)DataFlaggingOptionProperties.SeverityLevelAlert, value);
			}
		}

		/// <summary>
		/// Indicated if the danger alarm should trigger the data flagging process.
		/// </summary>
		[XmlPersistedValue]
		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement), "SeverityCheckBoxDanger")]
		public bool SeverityLevelDanger
		{
			get
			{
				return GetValue<bool>((int)DataFlaggingOptionProperties.SeverityLevelDanger);
			}
			set
			{
				SetValue((int)DataFlaggingOptionProperties.SeverityLevelDanger, value);
			}
		}

		#endregion

		protected override ConfigurationNodeType NodeType
		{
			get
			{
				return ConfigurationNodeTypeProvider.DataFlaggingOptions;
			}
		}		

		public DataFlaggingOptions()
		{
			Initialize();
			// Only this constructor creates a default filter with a MachineTrainName rule; the
			// Guid constructor leaves ConfigurationFilter to be set afterwards.
			ConfigurationFilter = new ConfigurationFilter.ConfigurationFilter(FilterRuleType.MachineTrainName);
		}

		private DataFlaggingOptions(Guid id)
			: base(id)
		{
			Initialize();
		}

		public void CopyFrom(IDataFlaggingOptions dataFlaggingOptions)
		{
			var data = dataFlaggingOptions as DataFlaggingOptions;
			if (data != null)
			{
				// ShouldNotFlag and AllItems are copied with their partners, so after a copy they
				// agree with the source.
				ShouldFlag = data.ShouldFlag;
				ShouldNotFlag = data.ShouldNotFlag;
				OnlySelectedItems = data.OnlySelectedItems;
				AllItems = data.AllItems;
				SelectedConfigurationView = data.SelectedConfigurationView;
				SeverityLevelOutOfRange = data.SeverityLevelOutOfRange;
				SeverityLevelNormal = data.SeverityLevelNormal;
				SeverityLevelInformation = data.SeverityLevelInformation;
				SeverityLevelDanger = data.SeverityLevelDanger;
				SeverityLevelAlert = data.SeverityLevelAlert;
				// The filter is cloned rather than shared, so later edits to either instance's
				// filter do not affect the other.
				ConfigurationFilter = data.ConfigurationFilter.CloneUsingDefinitions();
			}
		}

		public override ValidationRuleSet GetValidationRules()
		{
			var rules = base.GetValidationRules();

			// These two rules are added on top of the base node's rules and are only checked when
			// their last lambda (the condition) returns true.
			var specificRules = new List<IValidationRule>
			{
				new EnumerableCountValidationRule<DataFlaggingOptions, IEnumerable<IDataEntity>>(
					ValidationResultLevel.ActivationError,
					dfo => GetFilteredDataEntities(dfo.ConfigurationFilter.Root, dfo.ConfigurationFilter), 
					EnumerableCountValidationType.MinimumCount, 
					1, 
					dfo => string.Format(ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.TheFileStorageOutputFileFlaggingMeasurementFilterMatchesNoMeasurements, dfo.Name), 
					dfo => dfo.ConfigurationFilter.IsFormulaValid && dfo.ShouldFlag && !dfo.AllItems),
				new ValueComparisonValidationRule<DataFlaggingOptions>(ValidationResultLevel.Warning, 
					dfo => dfo.IsAtLeastOneSeverityLevelActive(), 
					dfo => true, 
					ValueComparisonType.Equals, 
					_ => ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement.AtLeastOneSeverityShouldBeChecked, 
					dfo => dfo.ShouldFlag)
			};

			return new ValidationRuleSet(GetType(), specificRules, rules);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// The filter is the node's only child, which places it under this node in the
			// configuration tree.
			children.Add(ConfigurationFilter);
		}	

		/// <summary>
		/// Shared by both constructors and called before any filter exists, so it sets only the
		/// stored flags and the view. Each "not" flag is set to the negation of its partner.
		/// </summary>
		private void Initialize()
		{
			ShouldFlag = DEFAULT_SHOULD_FLAG;
			ShouldNotFlag = !DEFAULT_SHOULD_FLAG;
			OnlySelectedItems = DEFAULT_ONLY_SELECTED_ITEMS;
			AllItems = !DEFAULT_ONLY_SELECTED_ITEMS;
			SelectedConfigurationView = ConfigurationView.Machinery;
			SeverityLevelOutOfRange = false;
			SeverityLevelNormal = false;
			SeverityLevelInformation = false;
			SeverityLevelDanger = false;
			SeverityLevelAlert = false;
		}
		
		/// <summary>
		/// Maps each checked box to a fixed index in SeverityLevel.StandardSeverities: out of range
		/// 0, normal 1, information 2, alert 3, danger 4. With Alert and Danger checked, the list
		/// is [StandardSeverities[3], StandardSeverities[4]] in that order.
		/// </summary>
		private IEnumerable<SeverityLevel> GetActiveSeverityLevels()
		{
			var severityLevels = new List<SeverityLevel>();
			if (SeverityLevelOutOfRange)
			{
				severityLevels.Add(SeverityLevel.StandardSeverities[0]);
			}
			if (SeverityLevelNormal)
			{
				severityLevels.Add(SeverityLevel.StandardSeverities[1]);
			}
			if (SeverityLevelInformation)
			{
				severityLevels.Add(SeverityLevel.StandardSeverities[2]);
			}
			if (SeverityLevelAlert)
			{
				severityLevels.Add(SeverityLevel.StandardSeverities[3]);
			}
			if (SeverityLevelDanger)
			{
				severityLevels.Add(SeverityLevel.StandardSeverities[4]);
			}
			return severityLevels;
		}
		
		private bool IsAtLeastOneSeverityLevelActive()
		{
			// Plain OR of the five checkboxes; used by the warning rule in GetValidationRules.
			return SeverityLevelAlert || SeverityLevelInformation || SeverityLevelDanger || SeverityLevelNormal || SeverityLevelOutOfRange;
		}

		private IList<DataFlaggingTrigger> GetTriggersFromFilteredDataEntities()
		{
			var triggers = new List<DataFlaggingTrigger>();

			// Retrieve the severity values (lantaria values) we want to trigger the flagging process with.
			var severityAlarmState =
				GetActiveSeverityLevels()
					.Select(severity => StatesDefinitionProvider.AlarmState.GetLantariaStateValue(severity));

			// Materialized once so the same list of state values is reused for every trigger in
			// the loop below.
			var lantariaStateValues = severityAlarmState.ToList();

			IList<IDataEntity> dataEntities;
			// With OnlySelectedItems off, every data entity under Root is used. When Root is null
			// the list stays null and no trigger is produced. With it on, only the entities
			// returned by the configuration filter are used.
			if (!OnlySelectedItems)
			{
			    dataEntities = Root?.GetDataEntities().ToList();
			}
			else
			{
				dataEntities = ConfigurationFilter.GetDataEntities().ToList();
            }

			// Keeps only active alarm state owners and takes each one's state entity for the alarm
			// state definition. Distinct removes duplicates, so each state entity yields at most
			// one trigger.
			var stateEntities =
				dataEntities?.OfType<IAlarmStateEntityOwner>().Where(de => de.IsActive).Select(de => de.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).Distinct().ToList();

			if (stateEntities != null)
			{
				// With ShouldFlag off, the list stays empty even when entities were found.
				if (ShouldFlag)
				{
					// Add a trigger if the data entity states are included in the filter response.
					foreach (var stateEntity in stateEntities)
					{							
						var dataFlaggingTrigger = new DataFlaggingTrigger { StateEntity = stateEntity };
						triggers.Add(dataFlaggingTrigger);
						// Every trigger gets the same set of state value ids. Example: with Alert
						// and Danger checked and three active owners, this gives three triggers of
						// two values each. With no box checked, the triggers have no values.
						foreach (var value in lantariaStateValues)
						{
							dataFlaggingTrigger.TriggeringValues.Add(value.Id);
						}
					}
				}
			}
			return triggers;
		}

		/// <summary>
		/// Used only by the validation rule; a null configuration gives an empty sequence, so the
		/// minimum-count rule then fails.
		/// </summary>
		private static IEnumerable<IDataEntity> GetFilteredDataEntities(ICymeDorConfiguration cymeDorConfiguration, ConfigurationFilter.ConfigurationFilter configurationFilter)
		{
			if (cymeDorConfiguration == null)
			{
			    return Enumerable.Empty<IDataEntity>();
			}
		    return _measurementFilterEvaluator.ApplyFilter(configurationFilter, cymeDorConfiguration.GetDataEntities());
		}		
	}
}
