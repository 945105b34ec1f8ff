using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
    [ToolboxItem(false)]
    public class DmsXmsiConstantsPane : ParameterBasePane
    {
        private readonly BindingList<ConstantInfo> m_constantInfos;

        public DmsXmsiConstantsPane()
        {
            InitializeComponent();

            m_constantInfos = new BindingList<ConstantInfo>();
            m_gridControl.DataSource = m_constantInfos;
        }

        protected override void RegisterControls()
        {
        }

        protected override void BindParameters()
        {
            base.BindParameters();

            foreach (var constant in GetObject<DmsXmsiModule>().Constants.OrderBy(c => c.Name))
            {
                m_constantInfos.Add(new ConstantInfo(constant));
            }

            m_gridView.BestFitColumns();
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            m_constantInfos.Clear();
        }

        private void OnGridDoubleClick(object sender, EventArgs e)
        {
            var mousePosition = m_gridControl.PointToClient(System.Windows.Forms.Control.MousePosition);

            GridHitInfo hitInfo = m_gridView.CalcHitInfo(mousePosition);
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                int index = m_gridView.GetDataSourceRowIndex(hitInfo.RowHandle);
                if (index >= 0 && index < m_constantInfos.Count)
                {
                    var node = ConfiguratorTreeFactory.GetMainHierarchicalNode(m_constantInfos[index].Constant, Node.View);
                    node?.ActivateNode();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_gridControl = new DevExpress.XtraGrid.GridControl();
            m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            m_colName = new GridColumn();
            m_colDescription = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)m_gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).BeginInit();
            SuspendLayout();
            m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_gridControl.Location = new System.Drawing.Point(0, 0);
            m_gridControl.MainView = m_gridView;
            m_gridControl.Name = "m_gridControl";
            m_gridControl.Size = new System.Drawing.Size(804, 462);
            m_gridControl.TabIndex = 0;
            m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridView });
            m_gridView.Columns.AddRange(new GridColumn[] { m_colName, m_colDescription });
            m_gridView.GridControl = m_gridControl;
            m_gridView.Name = "m_gridView";
            m_gridView.OptionsBehavior.ReadOnly = true;
            m_gridView.OptionsSelection.MultiSelect = true;
            m_gridView.OptionsView.ShowGroupPanel = false;
            m_gridView.DoubleClick += OnGridDoubleClick;
            m_colName.Caption = "Name";
            m_colName.FieldName = "Name";
            m_colName.Name = "m_colName";
            m_colName.Visible = true;
            m_colName.VisibleIndex = 0;
            m_colDescription.Caption = "Description";
            m_colDescription.FieldName = "Description";
            m_colDescription.Name = "m_colDescription";
            m_colDescription.Visible = true;
            m_colDescription.VisibleIndex = 1;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_gridControl);
            Name = "DmsXmsiConstantsPane";
            Size = new System.Drawing.Size(804, 462);
            ((System.ComponentModel.ISupportInitialize)m_gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridView).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private GridColumn m_colName;
        private GridColumn m_colDescription;

        private class ConstantInfo
        {
            private readonly DmsXmsiConstant m_constant;

            public string Name => m_constant.Name;

            public string Description => m_constant.Description;

            public DmsXmsiConstant Constant => m_constant;

            public ConstantInfo(DmsXmsiConstant constant)
            {
                if (constant == null)
                {
                    throw new ArgumentNullException(nameof(constant));
                }

                m_constant = constant;
            }
        }
    }
}
