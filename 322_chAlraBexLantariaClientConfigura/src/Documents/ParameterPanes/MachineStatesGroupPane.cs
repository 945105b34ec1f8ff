/*
 * Shows a machine states group in a parameter pane: name, description and enabled state go through
 * controls registered with the controls manager, and the member states become rows of a tree list.
 * Binding fetches the group and adds one row per state, sorted by name, with a bound name cell and
 * a color swatch. Unbinding releases each row's name binding, using the state kept in the row's
 * tag, before clearing the tree.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes {
    /// <summary>
    /// Parameter pane for a machine states group
    /// </summary>
    /// <since>16.06.2009</since>
    public class MachineStatesGroupPane : ParameterBasePane {
        #region columns
        /// <summary>
        /// Key for the name column; it must equal the column name set in InitializeComponent, or
        /// the lookups and the unbind search find nothing.
        /// </summary>
        private const string STATE_NAME_COLUMN_NAME = "ColStateName";
        /// <summary>
        /// Key of the 20-pixel column that holds the color swatch; its value matches the column
        /// name given in InitializeComponent.
        /// </summary>
        private const string STATE_NAME_COLUMN_COLOR = "ColStateEnabledState";
        #endregion columns

        #region constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public MachineStatesGroupPane() {
            InitializeComponent();
        }
        #endregion constructor

        #region View
        protected override void BindParameters() {
            base.BindParameters();
            var machineSensor = GetObject<MachineStatesGroup>();
            // If no group is returned, the tree stays empty.
            if (machineSensor != null) {
                BindStates(machineSensor);
            }
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            UnbindStates();
        }

        protected override void RegisterControls() {
            var relatedType = typeof (MachineStatesGroup);
            ControlsManager.RegisterControl(m_txtName, "Name", relatedType, BindingType.ReadWrite, 
					LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtDescription, "Description", relatedType, BindingType.ReadWrite, 
					LantariaRole.Admin);
            // The enabled state is registered for two roles, while name and description are
            // registered for the admin role alone.
            ControlsManager.RegisterControl(m_bxState, "EnabledState", relatedType,
                BindingType.ReadWrite, LantariaRole.Admin,LantariaRole.SystemOperator);
        }

        private void BindStates(MachineStatesGroup machineStatesGroup) {
            // Rows follow the name order, not the group's own order; an empty group adds no rows.
            foreach (var state in machineStatesGroup.MachineStates.OrderBy(o=>o.Name).ToList()) {
                // The tag keeps the state so UnbindStates can pass the same object to
                // Binder.Unbind.
                var treeNode = new NTreeListNode { Tag = state };
                var nameItem = new LantariaTreeListNodeStringSubItem { Column = m_treeStates.Columns[STATE_NAME_COLUMN_NAME] };
                Binder.Bind(state, "Name", nameItem);
                // The swatch is drawn once from the current color and is not bound, so it needs no
                // unbind.
                var colorItem = new NTreeListNodeImageSubItem() { Column = m_treeStates.Columns[STATE_NAME_COLUMN_COLOR], Image = BuildColorIcon(state.Color) };
                treeNode.SubItems.Add(nameItem);
                treeNode.SubItems.Add(colorItem);
                m_treeStates.Nodes.Add(treeNode);
            }
        }

        private void UnbindStates()
        {
            // Unbinding must run before ClearAllNodes, because the nodes and their sub-items are
            // needed to find each binding.
            foreach (NTreeListNode treeNode in m_treeStates.Nodes)
            {
                // Only the string sub-item in the name column was bound; nodes without one are
                // skipped.
                var nameItem = treeNode.SubItems.OfType<LantariaTreeListNodeStringSubItem>().FirstOrDefault(i => i.Column.Name == STATE_NAME_COLUMN_NAME);
                if (nameItem != null)
                {
                    Binder.Unbind(treeNode.Tag, "Name", nameItem);
                }
            }
            m_treeStates.ClearAllNodes();
        }

        private Image BuildColorIcon(Color color) {
            var bmp = new Bitmap(16, 16);
            using (var graphics = Graphics.FromImage(bmp)) {
                // The fill covers 15 by 15 pixels from the origin, so row and column 15 of the 16
                // by 16 bitmap stay unpainted as a one-pixel edge.
                graphics.FillRectangle(new SolidBrush(color), 0,0, 15,15);
            }
            return bmp;
        }
        #endregion View

        #region standard implementation
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree's two columns get the names the constants look up; sizes, positions and texts
        /// come from the resources.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineStatesGroupPane));
            Nevron.UI.WinForm.Controls.NTreeListColumn stateEnabledStateColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn stateNameColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            m_pnlMain = new Nevron.UI.WinForm.Controls.NUIPanel();
            m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            m_lblName = new System.Windows.Forms.Label();
            m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            m_lblEnabledState = new System.Windows.Forms.Label();
            m_bxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            m_lblStates = new System.Windows.Forms.Label();
            m_treeStates = new Nevron.UI.WinForm.Controls.NTreeList();
            m_pnlDescription = new Nevron.UI.WinForm.Controls.NUIPanel();
            m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
            m_lblDescription = new System.Windows.Forms.Label();
            m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            m_procRefEnabledWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            m_procRefWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            m_groupRefWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            m_groupRefEnabledWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            m_entityRefEnabledWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            m_entityRefWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            m_stateWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            m_pnlMain.SuspendLayout();
            m_tableMain.SuspendLayout();
            m_pnlDescription.SuspendLayout();
            m_tableDescription.SuspendLayout();
            base.SuspendLayout();
            // 
            // m_pnlMain
            // 
            m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            m_pnlMain.Controls.Add(m_tableMain);
            resources.ApplyResources(m_pnlMain, "m_pnlMain");
            m_pnlMain.Name = "m_pnlMain";
            m_pnlMain.UseCustomScrollBars = true;
            // 
            // m_tableMain
            // 
            resources.ApplyResources(m_tableMain, "m_tableMain");
            m_tableMain.Controls.Add(m_lblName, 0, 0);
            m_tableMain.Controls.Add(m_txtName, 1, 0);
            m_tableMain.Controls.Add(m_lblEnabledState, 4, 0);
            m_tableMain.Controls.Add(m_bxState, 5, 0);
            m_tableMain.Controls.Add(m_lblStates, 0, 1);
            m_tableMain.Controls.Add(m_treeStates, 0, 2);
            m_tableMain.Name = "m_tableMain";
            // 
            // m_lblName
            // 
            resources.ApplyResources(m_lblName, "m_lblName");
            m_lblName.Name = "m_lblName";
            // 
            // m_txtName
            // 
            m_tableMain.SetColumnSpan(m_txtName, 2);
            resources.ApplyResources(m_txtName, "m_txtName");
            m_txtName.FieldReadOnly = false;
            m_txtName.InformationMessage = "";
            m_txtName.IsForwardNavigation = false;
            m_txtName.Name = "m_txtName";
            m_txtName.NavigationName = null;
            m_txtName.ReadOnly = true;
            m_txtName.ShowNavigation = false;
            m_txtName.TabStop = false;
            m_txtName.UseDefaultLookAndFeel = true;
            m_txtName.UseSystemPasswordChar = false;
            // 
            // m_lblEnabledState
            // 
            resources.ApplyResources(m_lblEnabledState, "m_lblEnabledState");
            m_lblEnabledState.Name = "m_lblEnabledState";
            // 
            // m_bxState
            // 
            resources.ApplyResources(m_bxState, "m_bxState");
            m_bxState.Name = "m_bxState";
            m_bxState.Value = false;
            // 
            // m_lblStates
            // 
            m_tableMain.SetColumnSpan(m_lblStates, 6);
            resources.ApplyResources(m_lblStates, "m_lblStates");
            m_lblStates.Name = "m_lblStates";
            // 
            // m_treeStates
            // 
            stateEnabledStateColumn.AutoSizable = false;
            stateEnabledStateColumn.CanGroupBy = false;
            stateEnabledStateColumn.ContentAlign = System.Drawing.ContentAlignment.MiddleCenter;
            stateEnabledStateColumn.Header.Name = resources.GetString("resource.Name");
            stateEnabledStateColumn.Header.Selectable = false;
            stateEnabledStateColumn.Header.SizeMode = default(Nevron.UI.WinForm.Controls.TreeListHeaderSizeMode);
            stateEnabledStateColumn.Name = "ColStateEnabledState";
            stateEnabledStateColumn.Sortable = false;
            stateEnabledStateColumn.Width = 20;
            stateNameColumn.Header.Name = resources.GetString("resource.Name1");
            stateNameColumn.Header.Text = resources.GetString("resource.Text");
            stateNameColumn.Name = "ColStateName";
            m_treeStates.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] { stateEnabledStateColumn, stateNameColumn });
            m_tableMain.SetColumnSpan(m_treeStates, 6);
            resources.ApplyResources(m_treeStates, "m_treeStates");
            m_treeStates.Name = "m_treeStates";
            m_treeStates.ShowRowHeader = false;
            // 
            // m_pnlDescription
            // 
            m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            m_pnlDescription.Controls.Add(m_tableDescription);
            resources.ApplyResources(m_pnlDescription, "m_pnlDescription");
            m_pnlDescription.Name = "m_pnlDescription";
            m_pnlDescription.UseCustomScrollBars = true;
            // 
            // m_tableDescription
            // 
            resources.ApplyResources(m_tableDescription, "m_tableDescription");
            m_tableDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tableDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tableDescription.Name = "m_tableDescription";
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(m_lblDescription, "m_lblDescription");
            m_lblDescription.Name = "m_lblDescription";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(m_txtDescription, "m_txtDescription");
            m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            m_txtDescription.IsCut = false;
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.SelectionNumbered = false;
            m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            m_txtDescription.Value = "";
            // 
            // m_splitter
            // 
            resources.ApplyResources(m_splitter, "m_splitter");
            m_splitter.Name = "m_splitter";
            m_splitter.TabStop = false;
            // 
            // MachineStatesGroupPane
            // 
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(m_pnlMain);
            base.Controls.Add(m_pnlDescription);
            base.Controls.Add(m_splitter);
            this.MinimumSize = new System.Drawing.Size(550, 300);
            base.Name = "MachineStatesGroupPane";
            m_pnlMain.ResumeLayout(false);
            m_tableMain.ResumeLayout(false);
            m_pnlDescription.ResumeLayout(false);
            m_tableDescription.ResumeLayout(false);
            m_tableDescription.PerformLayout();
            base.ResumeLayout(false);

        }
        #endregion standard implementation

        #region Members
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlMain;
        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private System.Windows.Forms.Label m_lblName;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private System.Windows.Forms.Label m_lblEnabledState;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_bxState;
        private System.Windows.Forms.Label m_lblStates;
        private Nevron.UI.WinForm.Controls.NTreeList m_treeStates;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlDescription;
        private System.Windows.Forms.TableLayoutPanel m_tableDescription;
        private System.Windows.Forms.Label m_lblDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private BindingWatcher m_procRefEnabledWatcher;
        private BindingWatcher m_procRefWatcher;
        private BindingWatcher m_groupRefWatcher;
        private BindingWatcher m_groupRefEnabledWatcher;
        private BindingWatcher m_entityRefEnabledWatcher;
        private BindingWatcher m_entityRefWatcher;
        private BindingWatcher m_stateWatcher;
        #endregion Members
    }
}
