/*
 * Lets the user pick single points to associate with a machinery node. The constructor builds the
 * designer controls, sets grid multi-select from the caller's flag and then fills the grid. The
 * grid lists the single points under the node's root that accept the node and that the node also
 * accepts. Each point is wrapped in a row object whose properties feed the grid columns by field
 * name. After the dialog closes with OK, the caller reads SelectedNodes to get the chosen points
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents
{
    public class SinglePointAddDialog : LantariaForm
    {
        #region Inner classes

        /// <summary>
        /// Grid row for one point. The columns bind to Name, Angle, Hierarchy and IsAssociated by
        /// field name, so renaming these properties breaks the matching columns.
        /// </summary>
        class CustomPointGridEntity
        {
            public ISinglePoint Point { get; private set; }

            public String Name 
            { 
                get { return Point.Name; }
            }

            public AngleValue Angle
            {
                // Yields null, shown as an empty cell, for points without an angle.
                get { return Point.HasAngle ? Point.Angle : null; }
            }

            public String Hierarchy
            {
                get 
                {
                    IEnumerable<IConfigurationNode> iee;

                    // The out list of nodes is discarded; only the hierarchy text is shown in the
                    // grid.
                    return Point.GetStringHierarchy(ConfigurationView.Hardware, true, false, true, out iee); 
                }
            }

            public Boolean IsAssociated
            {
                get { return Point.AssociatedMachineryNode != null; }
            }

            public CustomPointGridEntity(ISinglePoint point)
            {
                this.Point = point;
            }
        }

        #endregion

        #region Members

        readonly MachineryConfigurationNode m_node;
        readonly GridView m_gridView;

        public IEnumerable<ISinglePoint> SelectedNodes
        {
            get
            {
                // Maps the selected row handles back to row objects and unwraps their points; the
                // query runs again on each read.
                return m_gridView.GetSelectedRows().Select(i => m_gridView.GetRow(i)).Cast<CustomPointGridEntity>().Select(spe => spe.Point);
            }
        }

        #endregion

        #region Constructors

        public SinglePointAddDialog(MachineryConfigurationNode node, Boolean allowMultiplePoints)
        {
            m_node = node;

            InitializeComponent();

            // MainView is set to m_grdProbesView by the designer; the null check skips the
            // multi-select setup if the view is not a GridView.
            m_gridView = m_grdPoints.MainView as GridView;
            if (m_gridView != null)
                m_gridView.OptionsSelection.MultiSelect = allowMultiplePoints;

            PopulateGrid();
        }

        #endregion

        #region Controls logic

        void PopulateGrid()
        {
            var res = m_node.Root.GetPoints();

            // The query is lazy and is enumerated when the grid binds to it. A point is listed
            // only if both CanBeAssociated checks pass, one in each direction.
            m_grdPoints.DataSource =
                    res.OfType<ISinglePoint>()
                    .Where(sp => sp.CanBeAssociated(m_node) && m_node.CanBeAssociated(sp))
                    .Select(sp => new CustomPointGridEntity(sp));
        }

        #endregion

        #region Dispose

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component designer

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel m_tblMain;
        private System.Windows.Forms.ColumnHeader Point;
        private System.Windows.Forms.ColumnHeader Angle;
        private System.Windows.Forms.ColumnHeader Hierarchy;
        private System.Windows.Forms.ColumnHeader Referenced;
        private global::DevExpress.XtraGrid.GridControl m_grdPoints;
        private GridView m_grdProbesView;
        private GridColumn gridColumnPoint;
        private GridColumn gridColumnAngle;
        private GridColumn gridColumnHierarchy;
        private GridColumn gridColumnReferenced;
        private global::DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
        private global::DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;

        private void InitializeComponent()
        {
            this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_grdPoints = new global::DevExpress.XtraGrid.GridControl();
            this.m_grdProbesView = new global::DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPoint = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAngle = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHierarchy = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnReferenced = new global::DevExpress.XtraGrid.Columns.GridColumn();
            this.m_simpleButtonOk = new global::DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonCancel = new global::DevExpress.XtraEditors.SimpleButton();
            this.Point = new System.Windows.Forms.ColumnHeader();
            this.Angle = new System.Windows.Forms.ColumnHeader();
            this.Hierarchy = new System.Windows.Forms.ColumnHeader();
            this.Referenced = new System.Windows.Forms.ColumnHeader();
            this.m_tblMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdProbesView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tblMain
            // 
            this.m_tblMain.ColumnCount = 4;
            this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.m_tblMain.Controls.Add(this.m_grdPoints, 0, 0);
            this.m_tblMain.Controls.Add(this.m_simpleButtonOk, 1, 2);
            this.m_tblMain.Controls.Add(this.m_simpleButtonCancel, 3, 2);
            this.m_tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblMain.Name = "m_tblMain";
            this.m_tblMain.Padding = new System.Windows.Forms.Padding(3);
            this.m_tblMain.RowCount = 3;
            this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.m_tblMain.Size = new System.Drawing.Size(709, 370);
            this.m_tblMain.TabIndex = 1;
            // 
            // m_grdPoints
            // 
            this.m_tblMain.SetColumnSpan(this.m_grdPoints, 4);
            this.m_grdPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grdPoints.Location = new System.Drawing.Point(6, 6);
            this.m_grdPoints.MainView = this.m_grdProbesView;
            this.m_grdPoints.Name = "m_grdPoints";
            this.m_grdPoints.Size = new System.Drawing.Size(697, 325);
            this.m_grdPoints.TabIndex = 9;
            this.m_grdPoints.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_grdProbesView});
            // 
            // m_grdProbesView
            // 
            this.m_grdProbesView.Columns.AddRange(new GridColumn[] {
            this.gridColumnPoint,
            this.gridColumnAngle,
            this.gridColumnHierarchy,
            this.gridColumnReferenced});
            this.m_grdProbesView.GridControl = this.m_grdPoints;
            this.m_grdProbesView.Name = "m_grdProbesView";
            this.m_grdProbesView.OptionsBehavior.AllowAddRows = global::DevExpress.Utils.DefaultBoolean.False;
            this.m_grdProbesView.OptionsBehavior.AllowDeleteRows = global::DevExpress.Utils.DefaultBoolean.False;
            this.m_grdProbesView.OptionsBehavior.AutoPopulateColumns = false;
            this.m_grdProbesView.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.m_grdProbesView.OptionsBehavior.Editable = false;
            this.m_grdProbesView.OptionsCustomization.AllowFilter = false;
            this.m_grdProbesView.OptionsCustomization.AllowGroup = false;
            this.m_grdProbesView.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnPoint
            // 
            this.gridColumnPoint.Caption = "Point";
            this.gridColumnPoint.FieldName = "Name";
            this.gridColumnPoint.Name = "gridColumnPoint";
            this.gridColumnPoint.Visible = true;
            this.gridColumnPoint.VisibleIndex = 0;
            // 
            // gridColumnAngle
            // 
            this.gridColumnAngle.Caption = "Angle";
            this.gridColumnAngle.FieldName = "Angle";
            this.gridColumnAngle.Name = "gridColumnAngle";
            this.gridColumnAngle.Visible = true;
            this.gridColumnAngle.VisibleIndex = 1;
            // 
            // gridColumnHierarchy
            // 
            this.gridColumnHierarchy.Caption = "Hierarchy";
            this.gridColumnHierarchy.FieldName = "Hierarchy";
            this.gridColumnHierarchy.Name = "gridColumnHierarchy";
            this.gridColumnHierarchy.Visible = true;
            this.gridColumnHierarchy.VisibleIndex = 2;
            // 
            // gridColumnReferenced
            // 
            this.gridColumnReferenced.Caption = "Associated";
            this.gridColumnReferenced.FieldName = "IsAssociated";
            this.gridColumnReferenced.Name = "gridColumnReferenced";
            this.gridColumnReferenced.Visible = true;
            this.gridColumnReferenced.VisibleIndex = 3;
            // 
            // m_simpleButtonOk
            // 
            this.m_simpleButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_simpleButtonOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButtonOk.Location = new System.Drawing.Point(546, 344);
            this.m_simpleButtonOk.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButtonOk.Name = "m_simpleButtonOk";
            this.m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonOk.TabIndex = 10;
            this.m_simpleButtonOk.Text = "OK";
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_simpleButtonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButtonCancel.Location = new System.Drawing.Point(631, 344);
            this.m_simpleButtonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonCancel.TabIndex = 11;
            this.m_simpleButtonCancel.Text = "Cancel";
            // 
            // Point
            // 
            this.Point.Text = "Point";
            this.Point.Width = 185;
            // 
            // Angle
            // 
            this.Angle.Text = "Angle";
            this.Angle.Width = 105;
            // 
            // Hierarchy
            // 
            this.Hierarchy.Text = "Hierarchy";
            this.Hierarchy.Width = 75;
            // 
            // Referenced
            // 
            this.Referenced.Text = "Associated";
            this.Referenced.Width = 71;
            // 
            // SinglePointAddDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 370);
            this.Controls.Add(this.m_tblMain);
            this.Name = "SinglePointAddDialog";
            this.Text = "Probe Association";
            this.m_tblMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdProbesView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
