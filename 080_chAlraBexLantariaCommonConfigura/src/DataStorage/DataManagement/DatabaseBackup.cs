/*
 * Holds the settings for a database backup schedule: periodicity, start time, folder, default
 * folder flag, incremental mode and log file creation. Each value is kept in the node's
 * GetValue/SetValue store. The Folder and UseDefaultFolder setters wrap their change in an
 * undo/redo transaction. Initialize fills the defaults from both constructors, validation requires
 * a valid folder and a periodicity of at least one hour, and CopyFrom copies all values from
 * another backup node. The static persistence definition maps each setting to a stored name so it
 * can be saved and rebuilt by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;
using DataManagement = ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement;
using DataManagementTexts = ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement;
using MachineryTexts = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
	[LocalizedDisplayName(typeof (MachineryTexts), "DatabaseBackup")]
	public class DatabaseBackup : ConfigurationNode
	{
		#region Protected Properties
		protected override ConfigurationNodeType NodeType
		{
			get { return ConfigurationNodeTypeProvider.DatabaseBackup; }
		}

		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}
		#endregion Protected Properties

		#region Public Properties

		[DependsOnProperty("Parent")]
		public DataManagement DataManagement
		{
			get { return GetValue<DataManagement>("DataManagement"); }
		}

		
		[LocalizedDisplayName(typeof(DataManagementTexts), "BackupPeriodicity")]
		public Duration BackupPeriodicity
		{
			get { return GetValue<Duration>("BackupPeriodicity"); }
			set { SetValue(value, "BackupPeriodicity"); }
		}


		/// <summary>
		/// These are the defaults that Initialize applies to every new node. Periodicity and start
		/// time have their own static fields further down.
		/// </summary>
		private const bool DEFAULT_IS_DISABLED = false;
		private const bool DEFAULT_USE_DEFAULT_FOLDER = true;
		private const bool DEFAULT_INCREMENTAL_BACKUP = true;
		private const bool DEFAULT_CREATE_LOG_REPORT_FILE = false;
		private const string DEFAULT_FOLDER = "<Database folder>\\Database backup";

		[LocalizedDisplayName(typeof(DataManagementTexts), "StartBackupAt")]
		public TimeSpan StartBackupAt
		{
			// The value is stored under the key "ScheduleBackupAt", not "StartBackupAt". The
			// persistence definition uses the same name, so the stored key and the persisted name
			// must be renamed together.
			get { return GetValue<TimeSpan>("ScheduleBackupAt"); }
			set { SetValue(value, "ScheduleBackupAt"); }
		}

		[LocalizedDisplayName(typeof (DataManagementTexts), "Location")]
		[DataManagementPathValidation]
		public string Folder
		{
			get { return GetValue<string>("Folder"); }
			set 
			{
				// The old value is read before SetValue so that the transaction message records
				// both the old and the new folder. If Commit is not reached, disposing the
				// transaction leaves it uncommitted.
				using (var t = UndoRedoManager.Instance.StartTransaction(PropertyChangeAction<string>.GenerateMessage(typeof(DatabaseBackup), "Folder", GetValue<string>("Folder"), value)))
				{
					SetValue(value, "Folder");
					t.Commit();
				}
			}
            
		}

		[LocalizedDisplayName(typeof(DataManagementTexts), "UseDefaultLocation")]
		public bool UseDefaultFolder
		{
			get { return GetValue<bool>("UseDefaultFolder"); }
			set
			{
				// This works the same way as Folder: the message captures the previous flag, and
				// the change is committed as one undoable step.
				using (var t = UndoRedoManager.Instance.StartTransaction(PropertyChangeAction<bool>.GenerateMessage(typeof (DatabaseBackup), "UseDefaultFolder", GetValue<bool>("UseDefaultFolder"),value)))
				{
					SetValue(value, "UseDefaultFolder");
					t.Commit();
				}
	        }
			
		}

		[LocalizedDisplayName(typeof(DataManagementTexts), "IncrementalBackup")]
		public bool IncrementalBackup
		{
			get { return GetValue<bool>("IncrementalBackup"); }
			set { SetValue(value, "IncrementalBackup"); }
		}

		[LocalizedDisplayName(typeof (DataManagementTexts), "CreateLogReportFile")]
		public bool CreateLogReportFile
		{
			get { return GetValue<bool>("CreateLogReportFile"); }
			set { SetValue(value, "CreateLogReportFile"); }
		}

		#endregion Public Properties

		#region Constructors

		public DatabaseBackup()
		{
			Initialize();
		}

		public DatabaseBackup(Guid id)
			: base(id)
		{
			Initialize();
		}

		#endregion Constructors

		#region Public Methods

		public override void GetViews(List<ConfigurationView> views)
		{
			if (!views.Contains(ConfigurationView.DataStorage))
				views.Add(ConfigurationView.DataStorage);

			base.GetViews(views);
		}

		#region Validation

		/// <summary>
		/// The base rules are kept as the parent set of the new ValidationRuleSet. The first rule
		/// raises an activation error when DataManagement.IsValidFolderPath rejects Folder. The
		/// second rule requires BackupPeriodicity to be at least one hour. For example, the default
		/// of one day passes and thirty minutes fails.
		/// </summary>
		public override ValidationRuleSet GetValidationRules()
		{
			var scheduleValidationRules = base.GetValidationRules();
			var rules = new List<IValidationRule>
			            {
							new GenericRule<DatabaseBackup, string>( ValidationResultLevel.ActivationError, _ => DataManagementTexts.InvalidLocation, n => n.Folder, (_,folder) => DataManagement.IsValidFolderPath(folder) , null, n => n.Folder),
							new ValueComparisonValidationRule<DatabaseBackup>(ValidationResultLevel.ActivationError, n => n.BackupPeriodicity, n => TimeSpan.FromHours(1), ValueComparisonType.GreaterOrEquals,_ => DataManagementTexts.BackupPeriodicityGreaterThanOneHour)
			            };
			return new ValidationRuleSet(GetType(), rules, scheduleValidationRules);
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);

			// After the base checks, the folder is checked again. IsValidFolderPath must return
			// exactly true, or a FolderNotValid activation error is added to results for the
			// "Folder" property.
			this.ValidateProperty(_ => DataManagement.IsValidFolderPath(Folder), ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.FolderNotValid, "Folder", new ComparisonValidator<DatabaseBackup, bool>(ComparisonOperator.Equal, true), results);
		}
		#endregion Validation
		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// A backup has no child nodes, so the list is left unchanged.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// Do nothing
		}

		protected override bool IsInView(ConfigurationView view)
		{
			// The node is in the DataStorage view. Any other view is decided by the base class.
			return view.Equals(ConfigurationView.DataStorage) || base.IsInView(view);
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			// If the source is not a DatabaseBackup, only the base copy takes effect. Assigning
			// Folder and UseDefaultFolder here goes through their setters, so each one opens its
			// own undo transaction.
			var sourceDataManagement = sourceNode as DatabaseBackup;
			if (sourceDataManagement != null)
			{
				IsDisabled = sourceDataManagement.IsDisabled;
				BackupPeriodicity = sourceDataManagement.BackupPeriodicity;
				StartBackupAt = sourceDataManagement.StartBackupAt;
				Folder = sourceDataManagement.Folder;
				UseDefaultFolder = sourceDataManagement.UseDefaultFolder;
				IncrementalBackup = sourceDataManagement.IncrementalBackup;
				CreateLogReportFile = sourceDataManagement.CreateLogReportFile;
			}
		}
		#endregion Protected Methods

		#region Private Methods

		private void Initialize()
		{
			// Defaults: enabled, a backup every day starting at 12 hours, the default folder
			// string, default folder in use, incremental backup on, no log report file.
			IsDisabled = DEFAULT_IS_DISABLED;
			BackupPeriodicity = _defaultBackupPeriodicity;
			StartBackupAt = _defaultStartBackupAt;
			Folder = DEFAULT_FOLDER;
			UseDefaultFolder = DEFAULT_USE_DEFAULT_FOLDER;
			IncrementalBackup = DEFAULT_INCREMENTAL_BACKUP;
			CreateLogReportFile = DEFAULT_CREATE_LOG_REPORT_FILE;
		}
		#endregion Private Methods

		#region Data Members

	
		#region Data Definition

		/// <summary>
		/// Each setting is persisted under its own name, with StartBackupAt under
		/// "ScheduleBackupAt". The setters in these definitions are the property setters, so
		/// loading Folder or UseDefaultFolder also goes through the undo transaction. The factory
		/// uses the id constructor, so values missing from the stored data keep the defaults from
		/// Initialize. IsDisabled is not listed here.
		/// </summary>
		public static readonly PersistedElementDefinition<DatabaseBackup> PersistanceDefinition = new PersistedElementDefinition<DatabaseBackup>(
			"DatabaseBackup",
			new IPropertyDefinition<DatabaseBackup>[] 
			{
				new ObjectDefinition<DatabaseBackup, Duration>("BackupPeriodicity", o => o.BackupPeriodicity, (o, v) => o.BackupPeriodicity = v,isInObjectModel:true),
				new ObjectDefinition<DatabaseBackup, TimeSpan>("ScheduleBackupAt", o => o.StartBackupAt, (o, v) => o.StartBackupAt = v,isInObjectModel:true),
				new ObjectDefinition<DatabaseBackup, string>("Folder", o => o.Folder, (o, v) => o.Folder = v,isInObjectModel:true),
				new ObjectDefinition<DatabaseBackup, bool>("UseDefaultFolder", o => o.UseDefaultFolder, (o,v) => o.UseDefaultFolder = v,isInObjectModel:true),
				new ObjectDefinition<DatabaseBackup, bool>("IncrementalBackup", o => o.IncrementalBackup, (o, v) => o.IncrementalBackup = v, isInObjectModel:true),
				new ObjectDefinition<DatabaseBackup, bool>("CreateLogReportFile", o => o.CreateLogReportFile, (o, v) => o.CreateLogReportFile = v, isInObjectModel:true)
			}, id => new DatabaseBackup(id), ConfigurationNode.PersistanceDefinition);

		#endregion Data Definition

		/// <summary>
		/// Backing defaults read by Initialize: a periodicity of one day, and a start time of 12
		/// hours after midnight.
		/// </summary>
		private static readonly Duration _defaultBackupPeriodicity = new Duration(1, DurationUnit.Day);
		private static readonly TimeSpan _defaultStartBackupAt = TimeSpan.FromHours (12);

		#endregion Data Members
	}
}
