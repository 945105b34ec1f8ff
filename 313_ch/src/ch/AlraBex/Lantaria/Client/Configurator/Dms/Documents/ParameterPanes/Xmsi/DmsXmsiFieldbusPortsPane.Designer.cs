namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
    partial class DmsXmsiFieldbusPortsPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colProtocol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gridControl
            // 
            this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControl.Location = new System.Drawing.Point(0, 0);
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.Size = new System.Drawing.Size(605, 520);
            this.m_gridControl.TabIndex = 0;
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colType,
            this.m_colId,
            this.m_colProtocol,
            this.m_colName});
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.Editable = false;
            this.m_gridView.OptionsBehavior.ReadOnly = true;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            // 
            // m_colType
            // 
            this.m_colType.Caption = "Type";
            this.m_colType.FieldName = "Type";
            this.m_colType.Name = "m_colType";
            this.m_colType.Visible = true;
            this.m_colType.VisibleIndex = 0;
            // 
            // m_colId
            // 
            this.m_colId.Caption = "Id";
            this.m_colId.FieldName = "Id";
            this.m_colId.Name = "m_colId";
            this.m_colId.Visible = true;
            this.m_colId.VisibleIndex = 1;
            // 
            // m_colProtocol
            // 
            this.m_colProtocol.Caption = "Protocol";
            this.m_colProtocol.FieldName = "Protocol";
            this.m_colProtocol.Name = "m_colProtocol";
            this.m_colProtocol.Visible = true;
            this.m_colProtocol.VisibleIndex = 2;
            // 
            // m_colName
            // 
            this.m_colName.Caption = "Name";
            this.m_colName.FieldName = "Name";
            this.m_colName.Name = "m_colName";
            this.m_colName.Visible = true;
            this.m_colName.VisibleIndex = 3;
            // 
            // DmsXmsiFieldbusPortsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gridControl);
            this.Name = "DmsXmsiFieldbusPortsPane";
            this.Size = new System.Drawing.Size(605, 520);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_colId;
        private DevExpress.XtraGrid.Columns.GridColumn m_colName;
        private DevExpress.XtraGrid.Columns.GridColumn m_colType;
        private DevExpress.XtraGrid.Columns.GridColumn m_colProtocol;
    }
}
