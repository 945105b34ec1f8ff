/*
 * Lets the user pick a statistics source type from a radio list and swaps the wizard's following
 * pages to match that choice. The constructor gathers descriptors from every plugin with
 * statistics support, flattens them, sorts them by SortIndex and selects the first. Each time the
 * page is activated or the checked radio button changes, the selected descriptor builds a fresh
 * set of pages from the shared job options. The pages added last time are removed from the dialog
 * and the new ones are added. Next or Finish is then shown, depending on whether any pages were
 * added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public class StatisticsDataRepositoryTypeSelectionWizardControl : WizardContentPaneBase
    {
        /// <summary>
        /// Pages most recently added to the dialog for the selected type; null until a selection is
        /// first applied.
        /// </summary>
        private IEnumerable<WizardContentPaneBase> _newWizardUserControlCollection;
        /// <summary>
        /// Previous value of _newWizardUserControlCollection, kept so that those pages can be taken
        /// out of the dialog.
        /// </summary>
        private IEnumerable<WizardContentPaneBase> _oldWizardUserControlCollection;
        /// <summary>
        /// Shared options object that is passed to every page the selected descriptor creates.
        /// </summary>
        private readonly StatisticsDataManagementJobOptions _dataRepositoryStatisticsOptions;

        public StatisticsDataRepositoryTypeSelectionWizardControl(StatisticsDataManagementJobOptions dataRepositoryCopyOptions)
            : base(Resource.Statistics_SourceTypeSelectionInstruction)
        {
            InitializeComponent();
            _dataRepositoryStatisticsOptions = dataRepositoryCopyOptions;

            InitializeRadioGroup(DataManagementWinformPluginProvider.Plugins
                                     .Where(p => p.Statistics != null)
                                     .Select(p => p.Statistics.StatisticsSourceTypeDescriptors) );
        }

        /// <summary>
        /// Rebuilds the dependent pages before the base activation handling runs, so each time this
        /// page is shown the dialog matches the current selection.
        /// </summary>
        public override void OnActivatedChanged(Forms.Wizard.WizardUserControlChangedEventArgs e)
        {
            PopulateWizardUserControls();
            base.OnActivatedChanged(e);
        }

        private void OnRadioListBoxCheckedChanged(object sender, EventArgs e)
        {
            PopulateWizardUserControls();
        }

        private void PopulateWizardUserControls()
        {
            // Nothing happens until the page belongs to a dialog, and nothing happens when no
            // descriptor is selected.
            if (Dialog != null)
            {
                var dataRepositoryStatisticsSourceTypeDescriptor =
                    m_radioButtonWithTooltipList.SelectedValue as IGuiDataRepositoryStatisticsSourceTypeDescriptor;
                if (dataRepositoryStatisticsSourceTypeDescriptor != null)
                {
                    _oldWizardUserControlCollection = _newWizardUserControlCollection;

                    _newWizardUserControlCollection =
                        dataRepositoryStatisticsSourceTypeDescriptor.CreateWizardPages(
                            _dataRepositoryStatisticsOptions);


                    var itemAdded = false;

                    // The flag is raised only while pages are removed and added, and it is cleared
                    // before the buttons are updated.
                    Dialog.DeactivatePageChangingEvent = true;

                    if (_oldWizardUserControlCollection?.Any() == true)
                    {
                        // Old pages are removed in order from the highest TabIndex to the lowest.
                        foreach (var wizardUserControl in _oldWizardUserControlCollection.OrderByDescending(w => w.TabIndex))
                        {
                            Dialog.UserControls.Remove(wizardUserControl);
                        }
                    }

                    if (_newWizardUserControlCollection?.Any() == true)
                    {
                        itemAdded = true;

                        foreach (var wizardUserControl in _newWizardUserControlCollection)
                        {
                            Dialog.UserControls.Add(wizardUserControl);
                        }
                    }
                    Dialog.DeactivatePageChangingEvent = false;

                    // For example, a descriptor that returns two pages shows Next and hides
                    // Finish. One that returns no pages, or null, hides Next and shows Finish.
                    Dialog.NextButton.Visible = itemAdded;
                    Dialog.FinishButton.Visible = !itemAdded;

                    AllowNext = true;
                }
            }
        }

		private void InitializeRadioGroup(IEnumerable<IEnumerable<IGuiDataRepositoryStatisticsSourceTypeDescriptor>> destination)
		{
			m_radioButtonWithTooltipList.CheckedChanged += OnRadioListBoxCheckedChanged;
			if (destination != null && destination.Any())
			{
				foreach (var td in destination.SelectMany(tdEnum => tdEnum).OrderBy(td => td.SortIndex))
				{
					m_radioButtonWithTooltipList.AddRow(td, td.Name, td.Description, true);
				}
				// This line is reached only when at least one inner sequence exists; the first row
				// in SortIndex order starts out selected.
				m_radioButtonWithTooltipList.SelectedIndex = 0;
			}
		}

		#region Control Designer Code
		
		private IContainer components = null;
		private RadioButtonWithTooltipList m_radioButtonWithTooltipList;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.m_radioButtonWithTooltipList = new ch.AlraBex.Lantaria.Controls.RadioButtonWithTooltipList();
            this.SuspendLayout();
            // 
            // m_radioButtonWithTooltipList
            // 
            this.m_radioButtonWithTooltipList.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_radioButtonWithTooltipList.Location = new System.Drawing.Point(0, 0);
            this.m_radioButtonWithTooltipList.Name = "m_radioButtonWithTooltipList";
            this.m_radioButtonWithTooltipList.Size = new System.Drawing.Size(310, 119);
            this.m_radioButtonWithTooltipList.TabIndex = 0;
            // 
            // StatisticsDataRepositoryTypeSelectionWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_radioButtonWithTooltipList);
            this.Name = "StatisticsDataRepositoryTypeSelectionWizardControl";
            this.Size = new System.Drawing.Size(310, 119);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
