/*
 * Provides the wizard page where the user chooses which data kinds and which configuration
 * entities of the source repository to copy. On activation it disables both navigation buttons and
 * reads the source repository's active configuration in a monitored task with metadata-only
 * access. When the read finishes, it loads the entities into the copy definition, sets the
 * selection tree, restores earlier choices on the UI thread and then re-enables navigation. On
 * deactivation the selections are written back into the copy definition of the job options.
 * Validation combines the base check with the embedded control's check, and UpdateControlState
 * recomputes AllowNext.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
    using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
    using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;
    using ch.AlraBex.Lantaria.DataRepository;
    using ch.AlraBex.Lantaria.Forms.Wizard;
    using ch.AlraBex.Lantaria.Threading;
    using ch.AlraBex.Lantaria.Utility;

    /// <summary>
    /// Datarepository copy data selection wizard.
    /// </summary>
    public class CopyDataSelectionWizardControl : ch.AlraBex.Lantaria.Controls.WizardContentPaneBase
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        private ch.AlraBex.Lantaria.Controls.DataSelectionControl m_dataSelectionControl;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Has no access modifier, so it is private; it is get-only and set once in the
        /// constructor.
        /// </summary>
        CopyDataManagementJobOptions DataRepositoryCopyOptions { get; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The options are not null-checked; they are first dereferenced when the page is
        /// activated.
        /// </summary>
        public CopyDataSelectionWizardControl(CopyDataManagementJobOptions dataRepositoryCopyOptions)
            : base(Resource.CopyDataSelectionPage_Instruction)
        {
            this.InitializeComponent();
            this.DataRepositoryCopyOptions = dataRepositoryCopyOptions;
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Called when [activated].
        /// This WizardUserControl is being activated via the "Next" button.
        /// </summary>
        /// <param name="e">
        /// The <see cref="WizardUserControlChangedEventArgs"/> that contains the event data.
        /// </param>
        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            // Both navigation buttons are disabled while the source configuration loads. The
            // continuation is not awaited; it fills the controls, stores the configuration and
            // only then re-enables the buttons.
            this.InvokeIfRequired(() =>
            {
                this.AllowNext = false;
                this.AllowBack = false;

                // UI updates inside the continuation are wrapped in InvokeIfRequired because the
                // continuation may run off the UI thread.
                this.RetrieveSourceConfiguration().ContinueWith(
                    t =>
                    {
                        // Order matters: the copy definition receives the entities before the
                        // selection control is populated from that definition.
                        this.DataRepositoryCopyOptions.CopyDefinition.LoadEntities(t.Result);
                        this.InvokeIfRequired(() =>
                        {
                            // The tree root is set first, and the saved selections are then
                            // applied on top of it.
                            this.m_dataSelectionControl.SetRootNode(t.Result);
                            this.PopulateUserControlFromCopyOptions();
                        });
                        // ReadConfiguration keeps its previous value until the UI has been filled.
                        this.DataRepositoryCopyOptions.ReadConfiguration = t.Result;
                        this.InvokeIfRequired(() =>
                        {
                            // Back is re-enabled unconditionally, while Next is enabled only if
                            // validation passes.
                            this.AllowBack = true;
                            this.AllowNext = this.OnValidated();
                        });
                    });
            });

            // This runs right after the load starts, not after it completes.
            base.OnActivatedChanged(e);
        }

        /// <summary>
        /// This method is invoked by the wizard to verify if the wizard can move to the next page.
        /// </summary>
        /// <returns>
        /// True means you can move to the next page.
        /// </returns>
        public override bool OnValidated()
        {
            // Old error marks are cleared before validating. The && skips the embedded control's
            // check when the base check fails.
            this.ClearErrors();

            return base.OnValidated() && this.m_dataSelectionControl.OnValidated();
        }

        /// <summary>
        /// Called when [deactivated].
        /// This WizardUserControl is being deactivated via the "Next" button..
        /// </summary>
        /// <param name="e">
        /// The <see cref="WizardUserControlChangingEventArgs"/> that contains the event data.
        /// </param>
        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            // The copy definition is updated before the base deactivation runs.
            this.PopulateCopyOptionsFromUserControl();
            base.OnDeactivated(e);
        }

        /// <summary>
        /// Updates the UI visual to represent control state.
        /// </summary>
        protected override void UpdateControlState(object sender)
        {
            this.AllowNext = this.OnValidated();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each node in ConfigurationNodesToCopy is cast to IDataEntity so the control can mark it
        /// as selected.
        /// </summary>
        private void PopulateUserControlFromCopyOptions()
        {
            IDataSelectionOptions dataSelectionOptions = new OldDataSelectionOptions
            {
                AlarmsAndEventsSelected = this.DataRepositoryCopyOptions.CopyDefinition.CopyAlarmsAndEvents,
                OrbitsSelected = this.DataRepositoryCopyOptions.CopyDefinition.CopyOrbits,
                SpectraSelected = this.DataRepositoryCopyOptions.CopyDefinition.CopySpectra,
                VariablesSelected = this.DataRepositoryCopyOptions.CopyDefinition.CopyVariables,
                WaveformsSelected = this.DataRepositoryCopyOptions.CopyDefinition.CopyWaveforms,
                OnlySelectedDataEntities  = this.DataRepositoryCopyOptions.CopyDefinition.OnlySelectedDataEntities,
                SelectedDataEntities = this.DataRepositoryCopyOptions.CopyDefinition.ConfigurationNodesToCopy.Cast<IDataEntity>().ToList()
            };
            this.m_dataSelectionControl.PopulateUserControlFromDataSelectionOptions(dataSelectionOptions);
        }

        private void PopulateCopyOptionsFromUserControl()
        {
            // Both Checked and Indeterminate map to true and only Unchecked maps to false; for
            // example, partially selected orbits still set CopyOrbits.
            this.DataRepositoryCopyOptions.CopyDefinition.CopyAlarmsAndEvents = (this.m_dataSelectionControl.AlarmsAndEventsSelected != System.Windows.Forms.CheckState.Unchecked);
            this.DataRepositoryCopyOptions.CopyDefinition.CopyOrbits = (this.m_dataSelectionControl.OrbitsSelected != System.Windows.Forms.CheckState.Unchecked);
            this.DataRepositoryCopyOptions.CopyDefinition.CopySpectra = (this.m_dataSelectionControl.SpectraSelected != System.Windows.Forms.CheckState.Unchecked);
            this.DataRepositoryCopyOptions.CopyDefinition.CopyVariables = (this.m_dataSelectionControl.VariablesSelected != System.Windows.Forms.CheckState.Unchecked);
            this.DataRepositoryCopyOptions.CopyDefinition.CopyWaveforms = (this.m_dataSelectionControl.WaveformsSelected != System.Windows.Forms.CheckState.Unchecked);
            // ConfigurationNodesToCopy is replaced below only when OnlySelectedDataEntities is
            // true; otherwise the earlier list is left unchanged.
            this.DataRepositoryCopyOptions.CopyDefinition.OnlySelectedDataEntities = this.m_dataSelectionControl.OnlySelectedDataEntities;
            this.DataRepositoryCopyOptions.CopyDefinition.TotalDataEntitiesCount = this.m_dataSelectionControl.TotalDataEntitiesCount;
            // make sure that copy knows about local view
            this.DataRepositoryCopyOptions.CopyDefinition.ConfigurationView = this.m_dataSelectionControl.SelectedConfigurationView;

            // we copy them locally since:
            // SelectedConfigurationEntities is readonly but we need to modify its content e.g. Clear and AddRange
            // keep in mind that the list items are a reference and modification works well
            if (this.DataRepositoryCopyOptions.CopyDefinition.OnlySelectedDataEntities)
            {
                // OfType drops selected entities that are not IConfigurationNode.
                // LoadHierarchyList then runs on the new list.
                this.DataRepositoryCopyOptions.CopyDefinition.ConfigurationNodesToCopy = this.m_dataSelectionControl.SelectedDataEntities.OfType<IConfigurationNode>().ToList();

                // load selected entities
                this.DataRepositoryCopyOptions.CopyDefinition.LoadHierarchyList();
            }
        }

        /// <summary>
        /// The mouse message filter stays active for the whole read. Any failure, including a
        /// missing active configuration, is reported through SignalFatalError, and the method then
        /// returns null.
        /// </summary>
        private async Task<LantariaConfiguration> RetrieveSourceConfiguration()
        {
            using (new MouseMessageFilter(this.FindForm()))
            {
                try
                {
                    // The repository is opened for metadata only, and it is disposed by the using
                    // block inside the task once the configuration has been read. An exception
                    // thrown here is caught below.
                    DataRepositoryProvider.GetDataRepository(
                        this.DataRepositoryCopyOptions.SourceOptions.SourceDataRepositoryIdentifier,
                        out var repository,
                        new DataRepositoryOptions { MetaDataOnlyAccess = true });

                    // The string argument is the label given to the monitored task.
                    var configuration = await MonitoredTask<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration>
                                                    .ExecuteTask(
                                                            () =>
                                                            {
                                                                using (repository)
                                                                {
                                                                    return repository.ConfigurationAccess.GetReader().GetActiveConfiguration();
                                                                }
                                                            },
                                                            $"DataRepositoryCopyWizardControl::RetrieveSourceConfiguration");

                    // A null active configuration is turned into an exception so that it reaches
                    // the same catch and the same fatal-error message as other failures.
                    if (configuration == null)
                    {
                        throw new ApplicationException(Resource.CopyDataSelectionPageError_NoActiveConfiguration);
                    }

                    return configuration;
                }
                catch (Exception ex)
                {
                    // The message is the resource text followed directly by the exception's
                    // message.
                    this.Dialog.SignalFatalError(this, Resource.CopyDataSelectionPageError_ReadingLastConfiguration + ex.Message);
                }
            }

            // This is reached only after the catch has handled an exception.
            return null;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The Unchecked designer defaults are replaced on activation, when the saved copy
        /// definition is applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dataSelectionControl = new ch.AlraBex.Lantaria.Controls.DataSelectionControl();
            this.SuspendLayout();
            // 
            // m_dataSelectionControl
            // 
            this.m_dataSelectionControl.AlarmsAndEventsSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_dataSelectionControl.OrbitsSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_dataSelectionControl.SpectraSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_dataSelectionControl.VariablesSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_dataSelectionControl.WaveformsSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_dataSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataSelectionControl.Location = new System.Drawing.Point(0, 0);
            this.m_dataSelectionControl.Name = nameof(this.m_dataSelectionControl);
            this.m_dataSelectionControl.Size = new System.Drawing.Size(792, 447);
            this.m_dataSelectionControl.TabIndex = 0;
            // 
            // CopyDataSelectionWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_dataSelectionControl);
            this.Name = nameof(CopyDataSelectionWizardControl);
            this.Size = new System.Drawing.Size(792, 447);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
