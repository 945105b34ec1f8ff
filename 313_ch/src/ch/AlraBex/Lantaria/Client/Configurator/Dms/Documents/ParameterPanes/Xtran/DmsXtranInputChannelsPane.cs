/*
 * Shows the input channels of the pane's Xtran module in a read-only DevExpress grid, one row per
 * channel showing its name. BindParameters fills a BindingList that serves as the grid's data
 * source, and UnbindParameters empties it again, so the rows follow the currently bound module.
 * Double-clicking a row finds that row's channel and activates its tree node. Inactive channels
 * are drawn in dark gray.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    /// <summary>
    /// Pane to show the input channels grid for an Xtran module
    /// </summary>
    [ToolboxItem(false)]
    public class DmsXtranInputChannelsPane : ParameterBasePane
    {
        #region Private Classes

        /// <summary>
        /// Grid row wrapping an input channel
        /// </summary>
        private class InputChannelInfo
        {
            /// <summary>
            /// Lets the grid event handlers reach the wrapped channel behind a row.
            /// </summary>
            public DmsXtranInputChannel InputChannel { get; private set; }
            /// <summary>
            /// Read by the grid column whose FieldName is "Name"; the channel's name is fetched on
            /// each access.
            /// </summary>
            public string Name { get { return InputChannel.Name; } }
            public InputChannelInfo(DmsXtranInputChannel inputChannel)
            {
                this.InputChannel = inputChannel;
            }
        }

        #endregion

        #region Members

        private IContainer components;
        private DevExpress.XtraGrid.GridControl m_inputChannelsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_inputChannelsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_inputChannelNameGridColumn;

        /// <summary>
        /// The grid's data source; a BindingList sends change notifications, so the grid refreshes
        /// when rows are added or cleared.
        /// </summary>
        private readonly BindingList<InputChannelInfo> m_inputChannels = new BindingList<InputChannelInfo>();

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DmsXtranInputChannelsPane()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the grid control.
            this.m_inputChannelsGridControl.DataSource = this.m_inputChannels;
        }

        #region Overrided methods

        /// <summary>
        /// Register all controls to the correct context
        /// </summary>
        protected override void RegisterControls()
        {
        }

        /// <summary>
        /// Binds linq queries to controls
        /// </summary>
        protected override void BindParameters()
        {
            base.BindParameters();

            // Get the module
            DmsXtranModule module = GetObject<DmsXtranModule>();
            // With no module the list stays empty and the grid shows no rows.
            if (module != null)
            {
                // Add all input channel
                foreach (DmsXtranInputChannel channel in module.InputChannels)
                {
                    this.m_inputChannels.Add(new InputChannelInfo(channel));
                }

                // Runs after every row is added, so the column widths fit the longest channel
                // name.
                this.m_inputChannelsGridView.BestFitColumns();
            }
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // Without this, the next BindParameters call would append a second copy of every row.
            this.m_inputChannels.Clear();
        }

        #endregion

        #region Events

        /// <summary>
        /// On input channels double clicked.
        /// </summary>
        private void OnInputChannelsGridDoubleClick(object sender, EventArgs e)
        {
            // DoubleClick carries no coordinates, so the current screen mouse position is
            // converted into grid-client coordinates.
            Point point = this.m_inputChannelsGridControl.PointToClient(Control.MousePosition);

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = this.m_inputChannelsGridView.CalcHitInfo(point);

            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                // A row handle is the row's place in the view, which can differ from its list
                // index, so it is mapped back to an index into m_inputChannels; the bounds check
                // skips handles with no matching list row.
                int index = this.m_inputChannelsGridView.GetDataSourceRowIndex(hitInfo.RowHandle);

                if (index >= 0 && index < this.m_inputChannels.Count)
                {
                    IHierarchicalTreeNode channelNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(this.m_inputChannels[index].InputChannel, this.Node.View);
                    // When the channel has no tree node, the double-click does nothing.
                    channelNode?.ActivateNode();
                }
            }
        }

        /// <summary>
        /// On input channels grid view custom draw cell
        /// </summary>
        private void OnInputChannelsGridViewCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Runs for each drawn cell; the same handle-to-index mapping finds the channel shown
            // on this row.
            int index = this.m_inputChannelsGridView.GetDataSourceRowIndex(e.RowHandle);
            if (index >= 0 && index < this.m_inputChannels.Count && !this.m_inputChannels[index].InputChannel.IsActive)
            {
                e.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, meaning a call from Dispose
            // rather than from the finalizer.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup: the grid is non-editable, its menus, group panel and row indicator are
        /// hidden, both handlers are attached, and the pane's minimum width is 140.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DmsXtranInputChannelsPane));
            this.m_inputChannelsGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_inputChannelsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_inputChannelNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((ISupportInitialize)(this.m_inputChannelsGridControl)).BeginInit();
            ((ISupportInitialize)(this.m_inputChannelsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_inputChannelsGridControl
            // 
            resources.ApplyResources(this.m_inputChannelsGridControl, "m_inputChannelsGridControl");
            this.m_inputChannelsGridControl.MainView = this.m_inputChannelsGridView;
            this.m_inputChannelsGridControl.Name = "m_inputChannelsGridControl";
            this.m_inputChannelsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_inputChannelsGridView});
            this.m_inputChannelsGridControl.DoubleClick += new EventHandler(this.OnInputChannelsGridDoubleClick);
            // 
            // m_inputChannelsGridView
            // 
            this.m_inputChannelsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_inputChannelNameGridColumn});
            this.m_inputChannelsGridView.GridControl = this.m_inputChannelsGridControl;
            this.m_inputChannelsGridView.Name = "m_inputChannelsGridView";
            this.m_inputChannelsGridView.OptionsBehavior.Editable = false;
            this.m_inputChannelsGridView.OptionsMenu.EnableColumnMenu = false;
            this.m_inputChannelsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_inputChannelsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_inputChannelsGridView.OptionsView.ShowDetailButtons = false;
            this.m_inputChannelsGridView.OptionsView.ShowGroupPanel = false;
            this.m_inputChannelsGridView.OptionsView.ShowIndicator = false;
            this.m_inputChannelsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnInputChannelsGridViewCustomDrawCell);
            // 
            // m_inputChannelNameGridColumn
            // 
            resources.ApplyResources(this.m_inputChannelNameGridColumn, "m_inputChannelNameGridColumn");
            this.m_inputChannelNameGridColumn.FieldName = "Name";
            this.m_inputChannelNameGridColumn.Name = "m_inputChannelNameGridColumn";
            // 
            // DmsXtranInputChannelsPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_inputChannelsGridControl);
            this.MinimumSize = new Size(140, 0);
            this.Name = "DmsXtranInputChannelsPane";
            ((ISupportInitialize)(this.m_inputChannelsGridControl)).EndInit();
            ((ISupportInitialize)(this.m_inputChannelsGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
