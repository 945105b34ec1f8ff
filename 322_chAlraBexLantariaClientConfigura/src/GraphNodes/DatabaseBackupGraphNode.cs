/*
 * Exposes seven editable fields of a DatabaseBackup configuration object as named, bindable
 * properties of a graph node. Each nested property class pairs a string key with a getter and
 * setter that read and write one field of the wrapped DatabaseBackup. RegisterProperties creates
 * one instance of each class, passing this node, and then hands over to the base class
 * registration. Adding a field means adding a key constant, a property class and a
 * RegisterProperty call.
 */
#region 
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using GuiResources = ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties.Resources;
#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.GraphNodes {
	internal class DatabaseBackupGraphNode : ConfigurationNodeGraphNode<DatabaseBackup> {
		#region Properties
		public const string NAME = "Name";
		#region IsDisabled -----------------------------------------------------
		/// <summary>
		/// Key handed to the base property constructor, so the property is identified by this
		/// string and the constant and the registered property share one identifier.
		/// </summary>
		public const string IS_DISABLED = "IsDisabled";
		/// <summary>
		/// Maps the key to DatabaseBackup.IsDisabled; the base class supplies the node to GetValue
		/// and SetValue, so these overrides just copy the value across without checks.
		/// </summary>
		class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DatabaseBackup, bool> {
			public IsDisabledProperty(BaseConfiguratorGraphNode<DatabaseBackup> graphNode)
				: base(graphNode, IS_DISABLED) {
			}
			protected override bool GetValue(DatabaseBackup node) {
				return node.IsDisabled;
			}
			protected override void SetValue(DatabaseBackup node, bool value) {
				node.IsDisabled = value;
			}
		}
		#endregion IsDisabled
		#region BackupPeriodicity ----------------------------------------------
		public const string BACKUP_PERIODICITY = "BackupPeriodicity";
		/// <summary>
		/// Bridges BackupPeriodicity through the Duration type of the data management model; the
		/// value is stored as given, with no range check in this class.
		/// </summary>
		class BackupPeriodicityProperty : ConfiguratorGraphNodeBindableProperty<DatabaseBackup, Duration> {
			public BackupPeriodicityProperty(BaseConfiguratorGraphNode<DatabaseBackup> graphNode)
				: base(graphNode, BACKUP_PERIODICITY) {
			}
			protected override Duration GetValue(DatabaseBackup node) {
				return node.BackupPeriodicity;
			}
			protected override void SetValue(DatabaseBackup node, Duration value) {
				node.BackupPeriodicity = value;
			}
		}
		#endregion BackupPeriodicity
		#region StartBackupAt --------------------------------------------------
		public const string START_BACKUP_AT = "StartBackupAt";
		/// <summary>
		/// Bridges StartBackupAt as a TimeSpan; any TimeSpan is passed through, including negative
		/// ones, without validation here.
		/// </summary>
		class StartBackupAtProperty : ConfiguratorGraphNodeBindableProperty<DatabaseBackup, TimeSpan> {
			public StartBackupAtProperty(BaseConfiguratorGraphNode<DatabaseBackup> graphNode)
				: base(graphNode, START_BACKUP_AT) {
			}
			protected override TimeSpan GetValue(DatabaseBackup node) {
				return node.StartBackupAt;
			}
			protected override void SetValue(DatabaseBackup node, TimeSpan value) {
				node.StartBackupAt = value;
			}
		}
		#endregion StartBackupAt
		#region Folder ---------------------------------------------------------
		public const string FOLDER = "Folder";
		/// <summary>
		/// Bridges the backup Folder as a plain string; null or empty values are written to the
		/// node unchanged.
		/// </summary>
		class FolderProperty : ConfiguratorGraphNodeBindableProperty<DatabaseBackup, String> {
			public FolderProperty(BaseConfiguratorGraphNode<DatabaseBackup> graphNode)
				: base(graphNode, FOLDER) {
			}
			protected override String GetValue(DatabaseBackup node) {
				return node.Folder;
			}
			protected override void SetValue(DatabaseBackup node, String value) {
				node.Folder = value;
			}
		}
		#endregion Folder
		#region UseDefaultFolder -----------------------------------------------
		public const string USE_DEFAULT_FOLDER = "UseDefaultFolder";
		/// <summary>
		/// Bridges UseDefaultFolder, which is stored separately from Folder; nothing in this class
		/// makes one setting change the other.
		/// </summary>
		class UseDefaultFolderProperty : ConfiguratorGraphNodeBindableProperty<DatabaseBackup, bool> {
			public UseDefaultFolderProperty(BaseConfiguratorGraphNode<DatabaseBackup> graphNode)
				: base(graphNode, USE_DEFAULT_FOLDER) {
			}
			protected override bool GetValue(DatabaseBackup node) {
				return node.UseDefaultFolder;
			}
			protected override void SetValue(DatabaseBackup node, bool value) {
				node.UseDefaultFolder = value;
			}
		}
		#endregion UseDefaultFolder
		#region IncrementalBackup ----------------------------------------------
		public const string INCREMENTAL_BACKUP = "IncrementalBackup";
		/// <summary>
		/// Bridges the IncrementalBackup flag with a straight copy in both directions.
		/// </summary>
		class IncrementalBackupProperty : ConfiguratorGraphNodeBindableProperty<DatabaseBackup, bool> {
			public IncrementalBackupProperty(BaseConfiguratorGraphNode<DatabaseBackup> graphNode)
				: base(graphNode, INCREMENTAL_BACKUP) {
			}
			protected override bool GetValue(DatabaseBackup node) {
				return node.IncrementalBackup;
			}
			protected override void SetValue(DatabaseBackup node, bool value) {
				node.IncrementalBackup = value;
			}
		}
		#endregion IncrementalBackup
		#region CreateLogReportFile --------------------------------------------
		public const string CREATE_LOG_REPORT_FILE = "CreateLogReportFile";
		/// <summary>
		/// Bridges CreateLogReportFile with a straight copy in both directions.
		/// </summary>
		class CreateLogReportFileProperty : ConfiguratorGraphNodeBindableProperty<DatabaseBackup, bool> {
			public CreateLogReportFileProperty(BaseConfiguratorGraphNode<DatabaseBackup> graphNode)
				: base(graphNode, CREATE_LOG_REPORT_FILE) {
			}
			protected override bool GetValue(DatabaseBackup node) {
				return node.CreateLogReportFile;
			}
			protected override void SetValue(DatabaseBackup node, bool value) {
				node.CreateLogReportFile = value;
			}
		}
		#endregion CreateLogReportFile
		#endregion

		#region Constructor ----------------------------------------------------
		/// <summary>
		/// Only forwards the DatabaseBackup to the base; properties are added in the
		/// RegisterProperties override, not here.
		/// </summary>
		public DatabaseBackupGraphNode(DatabaseBackup databaseBackup)
			: base(databaseBackup) {
		}

		/// <summary>
		/// Registers this node's seven properties first, in declaration order, and calls
		/// base.RegisterProperties last so the base class's own properties come after them; each
		/// property object gets this node as its owner.
		/// </summary>
		protected override void RegisterProperties() {
			this.RegisterProperty(new IsDisabledProperty(this));
			this.RegisterProperty(new BackupPeriodicityProperty(this));
			this.RegisterProperty(new StartBackupAtProperty(this));
			this.RegisterProperty(new FolderProperty(this));
			this.RegisterProperty(new UseDefaultFolderProperty(this));
			this.RegisterProperty(new IncrementalBackupProperty(this));
			this.RegisterProperty(new CreateLogReportFileProperty(this));
			base.RegisterProperties();
		}
		#endregion
	}
}
