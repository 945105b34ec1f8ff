/*
 * Edits a CmProcessingBlock's name, description, state, update rate and its list of input spectra.
 * The m_spectraInfo binding list mirrors the block's InputSpectra and is the data source of both
 * grids, so the input tab and the constraint-check tab show the same rows. BindParameters fills
 * that list in UserId order and loads the add dialog with the available spectra the block does not
 * yet use. The add and remove handlers change the block's list and the binding list together, then
 * reload the dialog so that its choices stay in step. The name-column cell editor has its own
 * dialog, which is reloaded each time a cell edit starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Cm.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox;
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Configuration.Cm;
using DevExpress.XtraEditors.Repository;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Forms;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    /// <summary>
    /// Represents the pane for configuring the <see cref="ConfigurationObject"/> <see cref="CmProcessingBlock"/>.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public partial class CmProcessingBlockPane : ParameterBasePane
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod());
        private readonly SelectionTreeListDialog m_inputSpectraMainDialog;
        /// <summary>
        /// Holds one item per entry of the block's InputSpectra; it is emptied on unbind and
        /// refilled on bind.
        /// </summary>
        private readonly BindingList<SpectrumDataEntityItem> m_spectraInfo = new BindingList<SpectrumDataEntityItem>();

        #endregion

        #region Constructors / Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CmProcessingBlockPane"/> class.
        /// </summary>
        public CmProcessingBlockPane()
        {
            // Designer generated code.
            InitializeComponent();

            // Both grids share this list, so any add or remove shows up on both tabs.
            m_gridControlInputSpectra.DataSource = m_spectraInfo;
            m_gridConstraintsCheck.DataSource = m_spectraInfo;

            // One dialog serves the add button, a second one serves the cell editor of the name column.
            m_inputSpectraMainDialog = BuildSelectionTreeListDialog();
            SelectionTreeListDialog txtBtnSpectraInputRepItem = BuildSelectionTreeListDialog();
            txtBtnSpectraInputRepItem.Text = Properties.Resources.Word_InputSpectra;
            m_inputSpectraMainDialog.Text = Properties.Resources.Word_InputSpectra;
            m_txtBtnInputDataEntity.CustomFormatter = LantariaRepositoryItemSelectionTreeListBox.FormatDataEntity;
            m_txtBtnInputDataEntity.Dialog = txtBtnSpectraInputRepItem;

            // The combo items are TimeSpan values, and each is shown through its localized string.
            m_cbxUpdateRate.Initialize<TimeSpan>(timeSpan => timeSpan.ToLocalizedString());
            m_cbxUpdateRate.SetItems(ServerProcessingBlock.SupportedUpdateRates);
        }

        #endregion

        #region ParameterBasePane Overrides

        /// <summary>
        /// Registers the controls in the <see cref="ControlsManager"/> of the base class.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, "CmProcessingBlock.Name");
            ControlsManager.RegisterControl(m_txtDescription, "CmProcessingBlock.Description");
            // State and UpdateRate are the only controls registered with role arguments (Admin and
            // Service); the grid and buttons are registered without a binding path.
            ControlsManager.RegisterControl(m_edbState, "CmProcessingBlock.State", LantariaRole.Admin, LantariaRole.Service);
            ControlsManager.RegisterControl(m_gridControlInputSpectra);
            ControlsManager.RegisterControl(m_btnAddInputSpectra);
            ControlsManager.RegisterControl(m_btnRemoveInputSpectra);
            ControlsManager.RegisterControl(m_cbxUpdateRate, "CmProcessingBlock.UpdateRate", LantariaRole.Service, LantariaRole.Admin);
        }

        /// <summary>
        /// Binds the configuration object's parameters.
        /// </summary>
        protected override void BindParameters()
        {
            base.BindParameters();

            var cpb = GetObject<CmProcessingBlock>();

            // The rows are added in UserId order, so the grid shows the user numbers ascending,
            // whatever order the block stores them in.
            foreach (var si in cpb.InputSpectra.OrderBy(x => x.UserId))
            {
                m_spectraInfo.Add(new SpectrumDataEntityItem(si));
            }
            // With no inclusions, every spectrum the block already uses is left out of the add
            // dialog.
            PopulateSelectionTreeListDialog(cpb, m_inputSpectraMainDialog, null);
        }

        /// <summary>
        /// Unbinds the configuration object's parameters.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            // Without this, the next bind would append a second copy of the rows.
            m_spectraInfo.Clear();
        }

        #endregion

        #region Eventhandler

        private void OnBtnAddInputSpectraClick(object sender, EventArgs e)
        {
            // If no spectrum is available, a warning is shown and the dialog is never opened.
            if (!((SpectraSelectionTreeListModel<ISpectrumDataEntity>)m_inputSpectraMainDialog.Model).Items.Any())
            {
                LantariaMessageBox.ShowWarning(Properties.Resources.Msg_NoAvailableInputs);
                return;
            }
            Helper.Execute(this, () =>
            {
                if (m_inputSpectraMainDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var cpb = GetObject<CmProcessingBlock>();
                    var cp = ((SpectraSelectionTreeListModel<ISpectrumDataEntity>)m_inputSpectraMainDialog.Model).SelectedItems;
                    foreach (var entity in cp)
                    {
                        var x = new CmSpectrumDataEntityEntry
                        {
                            SpectrumDataEntity = entity,
                        };
                        // Only entries that the block's list does not already contain are added;
                        // the others are skipped silently.
                        if (!cpb.InputSpectra.Contains(x))
                        {
                            // UserId is set before the entry is added, so the first input gets 1
                            // and the next gets the highest existing UserId + 1.
                            x.UserId = cpb.InputSpectra.Select(s => s.UserId).DefaultIfEmpty(0).Max() + 1;
                            cpb.InputSpectra.Add(x);
                            m_spectraInfo.Add(new SpectrumDataEntityItem(x));
                            // The dialog is reloaded after each added entry, so a spectrum that
                            // has just been added is no longer offered.
                            PopulateSelectionTreeListDialog(cpb, m_inputSpectraMainDialog, null);
                        }
                    }
                    // The change flag follows the number of selected items, not the number
                    // actually added.
                    if (cp.Length > 0)
                    {
                        Helper.HasChanges = true;
                    }
                }
                return;
            }, _logger);
        }

        private void OnBtnRemoveInputSpectraClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {
                // The view row handles are mapped to indices in m_spectraInfo and removed highest
                // first. For example, with rows 1 and 3 selected, removing 3 and then 1 keeps both
                // indices valid. In ascending order, removing 1 first would shift the old row 3 to
                // index 2.
                foreach (var index in m_gridInputsView.GetSelectedRows().Select(h => m_gridInputsView.GetDataSourceRowIndex(h)).ToList().OrderByDescending(i => i))
                {
                    // Indices outside the list, such as negative ones, are ignored.
                    if (index >= 0 && index < m_spectraInfo.Count)
                    {
                        var cpb = GetObject<CmProcessingBlock>();
                        // The block's list and the change flag are touched only when a block is
                        // bound, but the grid row is removed in either case.
                        if (cpb != null)
                        {
                            cpb.InputSpectra.Remove(m_spectraInfo[index].Object);
                            Helper.HasChanges = true;
                        }
                        m_spectraInfo.RemoveAt(index);
                        PopulateSelectionTreeListDialog(cpb, m_inputSpectraMainDialog, null);
                    }
                }
            }, _logger);
        }

        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var ret = new SelectionTreeListDialog();
            // MultiSelect lets several spectra be added in a single pass through the dialog.
            var model = new SpectraSelectionTreeListModel<ISpectrumDataEntity>(ret)
            {
                MultiSelect = true
            };
            ret.Model = model;
            return ret;
        }

        /// <summary>
        /// Sets the dialog items to the spectra available under the block's root, minus those the
        /// block already uses, except any listed in inclusions. For example, with A, B and C
        /// available, B and C in use and inclusions {C}, the dialog offers A and C.
        /// </summary>
        private static void PopulateSelectionTreeListDialog(CmProcessingBlock configurationNode, SelectionTreeListDialog treeListDialog, IEnumerable<ISpectrumDataEntity> inclusions)
        {
            var spectra = CmAdapter.GetAvailableInputSpectrumDataEntities(configurationNode.Root).ToList();
            // ToList makes the query run before the loop, because the filter reads spectra while
            // the loop removes from it. Modifying the list during lazy enumeration would throw.
            foreach (var obj in configurationNode.InputSpectra.Select(x => x.SpectrumDataEntity).Where(spectra.Contains).ToList())
            {
                if (inclusions == null || !inclusions.Contains(obj))
                {
                    spectra.Remove(obj);
                }
            }

            ((SpectraSelectionTreeListModel<ISpectrumDataEntity>)treeListDialog.Model).Items = spectra.ToArray();
        }
        #endregion

        private void OnTabControlMainSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The constraint grid is refreshed when its tab is shown, so it reflects edits made to
            // the shared list on the other tab.
            if (e.Page == m_tabInputSpectraConstraints)
            {
                m_gridConstraintsCheck.RefreshDataSource();
            }
        }

        private void OnGridInputsViewCustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Only the name column uses the selection dialog editor.
            if (e.Column == m_gridInputsCol_Name)
            {
                var si = e.CellValue as ISpectrumDataEntity;
                // The entity currently in the cell is passed as an inclusion, so the dialog can
                // still show it next to the unused spectra.
                if (si != null)
                    PopulateSelectionTreeListDialog(GetObject<CmProcessingBlock>(), ((LantariaRepositoryItemSelectionTreeListBox)e.RepositoryItem).Dialog, new[] { si });
            }
        }
    }
}
