/*
 * Shows logical functions in a read-only grid and opens a function's node in the configurator tree
 * when its row is double-clicked. BindParameters fills the shared binding list from
 * GetLogicalFunctions, sorted by FunctionId, and UnbindParameters clears it. A second bind without
 * an unbind in between would add every function again. The base GetLogicalFunctions yields
 * nothing, so rows appear only when a subclass supplies functions.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public partial class DmsLogicalFunctionsPane : ParameterBasePane
    {
        /// <summary>
        /// Grid data source; its index order matches the order rows were added, which the
        /// double-click handler relies on.
        /// </summary>
        private readonly BindingList<FunctionInfo> m_functionInfos;

        #region Construction and Destruction

        public DmsLogicalFunctionsPane()
        {
            InitializeComponent();

            m_functionInfos = new BindingList<FunctionInfo>();
            m_gridControl.DataSource = m_functionInfos;
        }

        #endregion

        /// <summary>
        /// Empty by default; subclasses override this to feed BindParameters.
        /// </summary>
        internal virtual IEnumerable<DmsLogicalFunction> GetLogicalFunctions()
        {
            return Enumerable.Empty<DmsLogicalFunction>();
        }

        #region ParameterBasePane implementation

        protected override void RegisterControls()
        {
        }

        protected override void BindParameters()
        {
            base.BindParameters();

            // Load all logical functions from document
            foreach (var function in GetLogicalFunctions().OrderBy(f => f.FunctionId))
            {
                m_functionInfos.Add(new FunctionInfo(function));
            }

            // Fit column widths
            m_gridView.BestFitColumns();
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // Clear records
            m_functionInfos.Clear();
        }

        #endregion

        #region Event processing

        private void OnGridDoubleClick(object sender, EventArgs e)
        {
            // MousePosition is in screen coordinates, while CalcHitInfo expects coordinates
            // relative to the grid control.
            var mousePosition = m_gridControl.PointToClient(System.Windows.Forms.Control.MousePosition);

            GridHitInfo hitInfo = m_gridView.CalcHitInfo(mousePosition);
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                // A row handle is the view's position, which sorting can change, so it is mapped
                // back to the list index. The range check skips handles that match no entry in
                // m_functionInfos.
                int index = m_gridView.GetDataSourceRowIndex(hitInfo.RowHandle);
                if (index >= 0 && index < m_functionInfos.Count)
                {
                    var node = ConfiguratorTreeFactory.GetMainHierarchicalNode(m_functionInfos[index].Function, Node.View);
                    // If no tree node matches the function, nothing happens.
                    node?.ActivateNode();
                }
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Name has VisibleIndex 0, so it shows before "#" and Summary.
        /// </summary>
        private void InitializeComponent()
        {
            m_gridControl = new DevExpress.XtraGrid.GridControl();
            m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            m_colId = new GridColumn();
            m_colName = new GridColumn();
            m_colSummary = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)m_gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).BeginInit();
            SuspendLayout();
            // 
            // m_gridControl
            // 
            m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_gridControl.Location = new System.Drawing.Point(0, 0);
            m_gridControl.MainView = m_gridView;
            m_gridControl.Name = "m_gridControl";
            m_gridControl.Size = new System.Drawing.Size(804, 462);
            m_gridControl.TabIndex = 0;
            m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridView });
            // 
            // m_gridView
            // 
            m_gridView.Columns.AddRange(new GridColumn[] { m_colId, m_colName, m_colSummary });
            m_gridView.GridControl = m_gridControl;
            m_gridView.Name = "m_gridView";
            m_gridView.OptionsBehavior.ReadOnly = true;
            m_gridView.OptionsSelection.MultiSelect = true;
            m_gridView.OptionsView.ShowGroupPanel = false;
            m_gridView.DoubleClick += OnGridDoubleClick;
            // 
            // m_colId
            // 
            m_colId.Caption = "#";
            m_colId.FieldName = "Id";
            m_colId.Name = "m_colId";
            m_colId.Visible = true;
            m_colId.VisibleIndex = 1;
            // 
            // m_colName
            // 
            m_colName.Caption = "Name";
            m_colName.FieldName = "Name";
            m_colName.Name = "m_colName";
            m_colName.Visible = true;
            m_colName.VisibleIndex = 0;
            // 
            // m_colSummary
            // 
            m_colSummary.Caption = "Summary";
            m_colSummary.FieldName = "Summary";
            m_colSummary.Name = "m_colSummary";
            m_colSummary.Visible = true;
            m_colSummary.VisibleIndex = 2;
            // 
            // DmsLogicalFunctionsPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_gridControl);
            Name = "DmsLogicalFunctionsPane";
            Size = new System.Drawing.Size(804, 462);
            ((System.ComponentModel.ISupportInitialize)m_gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Control member fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private GridColumn m_colId;
        private GridColumn m_colName;
        private GridColumn m_colSummary;

        #endregion

        #region Private types

        private class FunctionInfo
        {
            private readonly DmsLogicalFunction m_function;

            public string Name => m_function.Name;
            /// <summary>
            /// Shown one-based: a FunctionId of 0 displays as 1 in the "#" column.
            /// </summary>
            public int Id => m_function.FunctionId + 1;
            public string Summary => m_function.Description;


            public DmsLogicalFunction Function => m_function;

            public FunctionInfo(DmsLogicalFunction function)
            {
                // Rejecting null lets every property getter dereference m_function without checks.
                if (function == null)
                {
                    throw new ArgumentNullException(nameof(function));
                }

                m_function = function;
            }
        }

        #endregion
    }
}
