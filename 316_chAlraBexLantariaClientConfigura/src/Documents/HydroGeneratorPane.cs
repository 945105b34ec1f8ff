/*
 * Edits a hydro generator's name and the processing block linked to it, in a WinForms parameter
 * pane. The constructor builds one selection dialog, which is kept for the pane's whole life.
 * Binding fills that dialog with the configuration's OldHydroProcessingBlock items that have no
 * generator, and shows the current block's hardware path. Unbinding clears that path text.
 * Clicking the point box opens the dialog on the current block, and OK writes the chosen block
 * back to the generator.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;
using CommonLocalizedStrings = ch.AlraBex.Lantaria.Localization.Clients.Common.Common;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents
{
    public class HydroGeneratorPane : ParameterBasePane
    {
        /// <summary>
        /// Built once and reused across bindings; each BindParameters call replaces its model's
        /// Items.
        /// </summary>
        private readonly SelectionTreeListDialog _inputsDialog;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private LantariaSelectionTreeListBox m_treeListBoxPointSelection;
        private LabelControl m_labelControlPoint;
        private LabelControl m_labelControlName;
        private LantariaTextBox m_lantariaTextBoxName;

        public HydroGeneratorPane() : base()
        {
            InitializeComponent();
            // Built here so the click handler always finds a dialog with a typed model to cast.
            _inputsDialog = BuildSelectionTreeListDialog();
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(this.m_lantariaTextBoxName, "Name", LantariaAccessRightsDefinitions.LantariaRole.Master);
        }

        protected override void BindParameters()
        {
            base.BindParameters();

            var generator = this.GetObject<HydroGenerator>();
            // Refills the choices for every newly bound generator, because each one may belong to
            // a different configuration root.
            this.PopulateSelectionTreeListDialog(generator.Root);

            if (generator.ProcessingBlock != null)
            {
                // When the generator has no block, nothing is written here; the text stays empty
                // because UnbindParameters clears it.
                m_treeListBoxPointSelection.Text = generator.ProcessingBlock.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null);
            }
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            m_treeListBoxPointSelection.Text = string.Empty;
        }

        #region InputsHardware selection

        private void PopulateSelectionTreeListDialog(ICymeDorConfiguration root)
        {
            // A null root gives an empty array rather than null, so the dialog always receives a
            // list.
            var protections = root?.GetProcessingBlocks<OldHydroProcessingBlock>()
                                   .Where(hp => hp.Generator == null)
                                   .ToArray()
                              ?? [];

            ((ConfigurationSelectionTreeListModel<OldHydroProcessingBlock>)_inputsDialog.Model).Items = protections;
        }

        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var selectionDialog = new SelectionTreeListDialog
            {
                Text = CommonLocalizedStrings.PointSelection
            };

            // The dialog is its own model's user interface, and its items can be browsed through
            // the Hardware and Machinery views.
            selectionDialog.Model = new ConfigurationSelectionTreeListModel<OldHydroProcessingBlock>(
                userInterface: selectionDialog,
                views: new ConfigurationView[]
                {
                    ConfigurationView.Hardware,
                    ConfigurationView.Machinery,
                });

            return selectionDialog;
        }

        private void OnTreeListBoxSelectionPropertiesClick(object sender, EventArgs e)
        {
            var generator = this.GetObject<HydroGenerator>();
            var model = (ConfigurationSelectionTreeListModel<OldHydroProcessingBlock>)_inputsDialog.Model;

            // Preselecting the current block makes the dialog open with the generator's existing
            // link marked.
            if (generator.ProcessingBlock != null)
            {
                model.SelectedItems = [generator.ProcessingBlock];
            }
            else
            {
                // Clears any selection left from the previously bound generator.
                model.SelectedItems = [];
            }

            if (_inputsDialog.ShowDialog(this) == DialogResult.OK)
            {
                var selectedItems = model.SelectedItems;

                // Only the first selected block is kept, since a generator holds a single
                // processing block.
                generator.ProcessingBlock = selectedItems.First();
                m_treeListBoxPointSelection.Text = selectedItems.First().GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this check skips
            // its disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new TableLayoutPanel();
            this.m_lantariaTextBoxName = new LantariaTextBox();
            this.m_labelControlName = new LabelControl();
            this.m_treeListBoxPointSelection = new LantariaSelectionTreeListBox();
            this.m_labelControlPoint = new LabelControl();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxPointSelection.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 2;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_treeListBoxPointSelection, 1, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlPoint, 0, 1);
            this.m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(15, 15);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 3;
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(602, 318);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_lantariaTextBoxName
            // 
            this.m_lantariaTextBoxName.BindingPropertyName = null;
            this.m_lantariaTextBoxName.Dock = DockStyle.Fill;
            this.m_lantariaTextBoxName.Location = new System.Drawing.Point(102, 3);
            this.m_lantariaTextBoxName.Margin = new Padding(2, 3, 3, 1);
            this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
            this.m_lantariaTextBoxName.Size = new System.Drawing.Size(497, 20);
            this.m_lantariaTextBoxName.TabIndex = 33;
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 32;
            this.m_labelControlName.Text = "Name:";
            // 
            // m_treeListBoxPointSelection
            // 
            this.m_treeListBoxPointSelection.BindingPropertyName = null;
            this.m_treeListBoxPointSelection.Dock = DockStyle.Fill;
            this.m_treeListBoxPointSelection.EditValue = "";
            this.m_treeListBoxPointSelection.Location = new System.Drawing.Point(103, 27);
            this.m_treeListBoxPointSelection.Name = "m_treeListBoxPointSelection";
            this.m_treeListBoxPointSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_treeListBoxPointSelection.Properties.Click += new EventHandler(this.OnTreeListBoxSelectionPropertiesClick);
            this.m_treeListBoxPointSelection.Size = new System.Drawing.Size(496, 20);
            this.m_treeListBoxPointSelection.TabIndex = 31;
            // 
            // m_labelControlPoint
            // 
            this.m_labelControlPoint.Anchor = AnchorStyles.Left;
            this.m_labelControlPoint.Location = new System.Drawing.Point(3, 30);
            this.m_labelControlPoint.Name = "m_labelControlPoint";
            this.m_labelControlPoint.Size = new System.Drawing.Size(28, 13);
            this.m_labelControlPoint.TabIndex = 0;
            this.m_labelControlPoint.Text = "Point:";
            // 
            // HydroGeneratorPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "HydroGeneratorPane";
            this.Padding = new Padding(15);
            this.Size = new System.Drawing.Size(632, 348);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxPointSelection.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
