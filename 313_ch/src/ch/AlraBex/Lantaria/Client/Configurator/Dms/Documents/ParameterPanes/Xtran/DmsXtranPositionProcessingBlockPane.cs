/*
 * A Windows Forms pane that edits a position processing block's name, description, enabled state
 * and input channel. The constructor builds the controls and sets the combo to show each channel
 * by its Name. BindParameters fetches the edited block, fills the combo from its module's
 * channels, then defers to the base binding. RegisterControls pairs each editor with a property
 * name string and a role for the controls manager.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    [ToolboxItem(false)]
    public class DmsXtranPositionProcessingBlockPane : ParameterBasePane
    {
        private IContainer components;
        private TableLayoutPanel m_tlpUpperLayout;
        private Label m_lblInputChannel;
        private Label m_lblState;
        private Label m_lblName;
        private Nevron.UI.WinForm.Controls.NUIPanel m_plDownPanel;
        private TableLayoutPanel m_tableDescription;
        private Label m_lblDescription;
        private Nevron.UI.WinForm.Controls.NUIPanel m_plUpperPanel;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private LantariaComboBox m_cbxInputChannel;
        private LantariaEnabledDisabledBox m_edbState;
        private LantariaTextBox m_txtName;
        private LantariaMemoBox m_txtDescription;

        public DmsXtranPositionProcessingBlockPane()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the combo is only created there.
            m_cbxInputChannel.Initialize<DmsXtranInputChannel>(c => c.Name);
        }

        protected override void BindParameters()
        {
            DmsXtranPositionProcessingBlock processingBlock =
                GetObject<DmsXtranPositionProcessingBlock>();

            // Items are set before the base binding runs, so the selection is bound against the
            // filtered list.
            PopulateCbxDcInputChannel(processingBlock);

            base.BindParameters();
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(
                m_txtName,
                "Name",
                LantariaRole.Configurator);

            ControlsManager.RegisterControl(
                m_txtDescription,
                "Description",
                LantariaRole.Configurator);

            // Unlike the other registrations, this one passes the role twice.
            ControlsManager.RegisterControl(
                m_edbState,
                "Enabled",
                LantariaRole.Configurator,
                LantariaRole.Configurator);

            ControlsManager.RegisterControl(
                m_cbxInputChannel,
                "InputChannel",
                LantariaRole.Configurator);
        }

        private void PopulateCbxDcInputChannel(DmsXtranPositionProcessingBlock processingBlock)
        {
            // Only DC and dynamic input channels of the block's module are offered; if none match,
            // the combo gets an empty array.
            m_cbxInputChannel.SetItems(
                processingBlock.Module.InputChannels.Where(i => (i is DmsXtranDcInputChannel ||
                                                                 i is DmsXtranDynamicInputChannel)).ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check skips it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The upper panel fills the space left above the bottom-docked description panel, and the
        /// splitter between them resizes the two.
        /// </summary>
        private void InitializeComponent()
        {
            m_tlpUpperLayout = new TableLayoutPanel();
            m_lblInputChannel = new Label();
            m_lblState = new Label();
            m_lblName = new Label();
            m_plDownPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            m_tableDescription = new TableLayoutPanel();
            m_lblDescription = new Label();
            m_plUpperPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            m_cbxInputChannel = new LantariaComboBox();
            m_edbState = new LantariaEnabledDisabledBox();
            m_txtName = new LantariaTextBox();
            m_txtDescription = new LantariaMemoBox();
            m_tlpUpperLayout.SuspendLayout();
            m_plDownPanel.SuspendLayout();
            m_tableDescription.SuspendLayout();
            m_plUpperPanel.SuspendLayout();
            ((ISupportInitialize)m_cbxInputChannel.Properties).BeginInit();
            ((ISupportInitialize)m_edbState.Properties).BeginInit();
            ((ISupportInitialize)m_txtName.Properties).BeginInit();
            ((ISupportInitialize)m_txtDescription.Properties).BeginInit();
            SuspendLayout();
            //
            // m_tlpUpperLayout
            //
            m_tlpUpperLayout.ColumnCount = 5;
            m_tlpUpperLayout.ColumnStyles.Add(new ColumnStyle());
            m_tlpUpperLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            m_tlpUpperLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            m_tlpUpperLayout.ColumnStyles.Add(new ColumnStyle());
            m_tlpUpperLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            m_tlpUpperLayout.Controls.Add(m_txtName, 1, 0);
            m_tlpUpperLayout.Controls.Add(m_edbState, 4, 0);
            m_tlpUpperLayout.Controls.Add(m_cbxInputChannel, 1, 1);
            m_tlpUpperLayout.Controls.Add(m_lblInputChannel, 0, 1);
            m_tlpUpperLayout.Controls.Add(m_lblState, 3, 0);
            m_tlpUpperLayout.Controls.Add(m_lblName, 0, 0);
            m_tlpUpperLayout.Dock = DockStyle.Fill;
            m_tlpUpperLayout.Location = new Point(0, 0);
            m_tlpUpperLayout.Name = "m_tlpUpperLayout";
            m_tlpUpperLayout.Padding = new Padding(10);
            m_tlpUpperLayout.RowCount = 5;
            m_tlpUpperLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            m_tlpUpperLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            m_tlpUpperLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            m_tlpUpperLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            m_tlpUpperLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            m_tlpUpperLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            m_tlpUpperLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            m_tlpUpperLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            m_tlpUpperLayout.Size = new Size(570, 296);
            m_tlpUpperLayout.TabIndex = 0;
            //
            // m_lblInputChannel
            //
            m_lblInputChannel.AutoSize = true;
            m_lblInputChannel.Dock = DockStyle.Fill;
            m_lblInputChannel.ImeMode = ImeMode.NoControl;
            m_lblInputChannel.Location = new Point(13, 34);
            m_lblInputChannel.Name = "m_lblInputChannel";
            m_lblInputChannel.Size = new Size(76, 24);
            m_lblInputChannel.TabIndex = 24;
            m_lblInputChannel.Text = "Input channel:";
            m_lblInputChannel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_lblState
            //
            m_lblState.AutoSize = true;
            m_lblState.Dock = DockStyle.Fill;
            m_lblState.ImeMode = ImeMode.NoControl;
            m_lblState.Location = new Point(318, 10);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new Size(35, 24);
            m_lblState.TabIndex = 22;
            m_lblState.Text = "State:";
            m_lblState.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_lblName
            //
            m_lblName.AutoSize = true;
            m_lblName.Dock = DockStyle.Fill;
            m_lblName.ImeMode = ImeMode.NoControl;
            m_lblName.Location = new Point(13, 10);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new Size(76, 24);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "Name:";
            m_lblName.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_plDownPanel
            //
            m_plDownPanel.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_plDownPanel.Controls.Add(m_tableDescription);
            m_plDownPanel.Dock = DockStyle.Bottom;
            m_plDownPanel.Location = new Point(0, 296);
            m_plDownPanel.Name = "m_plDownPanel";
            m_plDownPanel.Size = new Size(570, 141);
            m_plDownPanel.TabIndex = 5;
            m_plDownPanel.Text = "m_plDownPanel";
            m_plDownPanel.UseCustomScrollBars = true;
            //
            // m_tableDescription
            //
            m_tableDescription.ColumnCount = 1;
            m_tableDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            m_tableDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tableDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tableDescription.Dock = DockStyle.Fill;
            m_tableDescription.Location = new Point(0, 0);
            m_tableDescription.Name = "m_tableDescription";
            m_tableDescription.Padding = new Padding(10, 0, 10, 10);
            m_tableDescription.RowCount = 2;
            m_tableDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            m_tableDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            m_tableDescription.Size = new Size(570, 141);
            m_tableDescription.TabIndex = 0;
            //
            // m_lblDescription
            //
            m_lblDescription.Dock = DockStyle.Left;
            m_lblDescription.ImeMode = ImeMode.NoControl;
            m_lblDescription.Location = new Point(10, 0);
            m_lblDescription.Margin = new Padding(0);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new Size(72, 20);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = "Description:";
            m_lblDescription.TextAlign = ContentAlignment.MiddleLeft;
            //
            // m_plUpperPanel
            //
            m_plUpperPanel.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_plUpperPanel.Controls.Add(m_tlpUpperLayout);
            m_plUpperPanel.Dock = DockStyle.Fill;
            m_plUpperPanel.Location = new Point(0, 0);
            m_plUpperPanel.MinimumSize = new Size(0, 50);
            m_plUpperPanel.Name = "m_plUpperPanel";
            m_plUpperPanel.Size = new Size(570, 296);
            m_plUpperPanel.TabIndex = 3;
            m_plUpperPanel.Text = "m_plUpperPanel";
            m_plUpperPanel.UseCustomScrollBars = true;
            //
            // m_splitter
            //
            m_splitter.Dock = DockStyle.Bottom;
            m_splitter.ImeMode = ImeMode.NoControl;
            m_splitter.Location = new Point(0, 291);
            m_splitter.MinimumSize = new Size(34, 5);
            m_splitter.Name = "m_splitter";
            m_splitter.Size = new Size(570, 5);
            m_splitter.TabIndex = 4;
            m_splitter.TabStop = false;
            //
            // m_cbxInputChannel
            //
            m_cbxInputChannel.BindingPropertyName = null;
            m_cbxInputChannel.Dock = DockStyle.Fill;
            m_cbxInputChannel.Location = new Point(94, 37);
            m_cbxInputChannel.Margin = new Padding(2, 3, 3, 1);
            m_cbxInputChannel.Name = "m_cbxInputChannel";
            m_cbxInputChannel.Properties.AutoComplete = false;
            m_cbxInputChannel.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbxInputChannel.SelectedValue = null;
            m_cbxInputChannel.Size = new Size(198, 20);
            m_cbxInputChannel.TabIndex = 35;
            //
            // m_edbState
            //
            m_edbState.BindingPropertyName = null;
            m_edbState.Dock = DockStyle.Fill;
            m_edbState.Location = new Point(358, 13);
            m_edbState.Margin = new Padding(2, 3, 3, 1);
            m_edbState.Name = "m_edbState";
            m_edbState.Properties.AutoComplete = false;
            m_edbState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_edbState.SelectedValue = null;
            m_edbState.Size = new Size(199, 20);
            m_edbState.TabIndex = 36;
            //
            // m_txtName
            //
            m_txtName.BindingPropertyName = null;
            m_txtName.Dock = DockStyle.Fill;
            m_txtName.Location = new Point(94, 13);
            m_txtName.Margin = new Padding(2, 3, 3, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.Properties.AutoHeight = false;
            m_txtName.Size = new Size(198, 20);
            m_txtName.TabIndex = 37;
            //
            // m_txtDescription
            //
            m_txtDescription.BindingPropertyName = null;
            m_txtDescription.Dock = DockStyle.Fill;
            m_txtDescription.Location = new Point(12, 23);
            m_txtDescription.Margin = new Padding(2, 3, 3, 1);
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.Size = new Size(545, 107);
            m_txtDescription.TabIndex = 2;
            //
            // DmsXtranPositionProcessingBlockPane
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_splitter);
            Controls.Add(m_plUpperPanel);
            Controls.Add(m_plDownPanel);
            Name = "DmsXtranPositionProcessingBlockPane";
            Size = new Size(570, 437);
            m_tlpUpperLayout.ResumeLayout(false);
            m_tlpUpperLayout.PerformLayout();
            m_plDownPanel.ResumeLayout(false);
            m_tableDescription.ResumeLayout(false);
            m_plUpperPanel.ResumeLayout(false);
            ((ISupportInitialize)m_cbxInputChannel.Properties).EndInit();
            ((ISupportInitialize)m_edbState.Properties).EndInit();
            ((ISupportInitialize)m_txtName.Properties).EndInit();
            ((ISupportInitialize)m_txtDescription.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
