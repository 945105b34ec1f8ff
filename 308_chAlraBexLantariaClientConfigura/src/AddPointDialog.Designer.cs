using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common;

partial class AddPointDialog
{
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(AddPointDialog));
        m_tblMain = new TableLayoutPanel();
        m_btnCancel = new Nevron.UI.WinForm.Controls.NButton();
        m_btnOk = new Nevron.UI.WinForm.Controls.NButton();
        m_lstPoints = new Nevron.UI.WinForm.Controls.NListView();
        Point = new ColumnHeader();
        Angle = new ColumnHeader();
        Hierarchy = new ColumnHeader();
        Referenced = new ColumnHeader();
        m_tblMain.SuspendLayout();
        SuspendLayout();
        //
        // m_tblMain
        //
        resources.ApplyResources(m_tblMain, "m_tblMain");
        m_tblMain.Controls.Add(m_btnCancel, 3, 2);
        m_tblMain.Controls.Add(m_btnOk, 1, 2);
        m_tblMain.Controls.Add(m_lstPoints, 0, 0);
        m_tblMain.Name = "m_tblMain";
        //
        // m_btnCancel
        //
        m_btnCancel.DialogResult = DialogResult.Cancel;
        resources.ApplyResources(m_btnCancel, "m_btnCancel");
        m_btnCancel.Name = "m_btnCancel";
        m_btnCancel.UseVisualStyleBackColor = false;
        m_btnCancel.Click += OnBtnCancelClick;
        //
        // m_btnOk
        //
        m_btnOk.DialogResult = DialogResult.OK;
        resources.ApplyResources(m_btnOk, "m_btnOk");
        m_btnOk.Name = "m_btnOk";
        m_btnOk.UseVisualStyleBackColor = false;
        m_btnOk.Click += OnBtnOkClick;
        //
        // m_lstPoints
        //
        m_lstPoints.AlternateRowColorBackColor = System.Drawing.Color.Empty;
        m_lstPoints.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        m_lstPoints.Columns.AddRange(new ColumnHeader[] { Point, Angle, Hierarchy, Referenced });
        m_tblMain.SetColumnSpan(m_lstPoints, 4);
        resources.ApplyResources(m_lstPoints, "m_lstPoints");
        m_lstPoints.ExtendedColumns.AddRange(new Nevron.UI.WinForm.Controls.NHeaderColumnExtendedInfo[] {
            new Nevron.UI.WinForm.Controls.NHeaderColumnExtendedInfo(Angle, System.Drawing.ContentAlignment.MiddleLeft, System.Drawing.ContentAlignment.MiddleLeft, System.Drawing.ContentAlignment.MiddleLeft, Nevron.UI.ImageTextRelation.ImageBeforeText, null, new Nevron.UI.NPadding(4, 2, 2, 4), true, Nevron.UI.WinForm.Controls.SortMode.Alphabetical, false),
            new Nevron.UI.WinForm.Controls.NHeaderColumnExtendedInfo(Hierarchy, System.Drawing.ContentAlignment.MiddleLeft, System.Drawing.ContentAlignment.MiddleLeft, System.Drawing.ContentAlignment.MiddleLeft, Nevron.UI.ImageTextRelation.ImageBeforeText, null, new Nevron.UI.NPadding(4, 2, 2, 4), true, Nevron.UI.WinForm.Controls.SortMode.Alphabetical, false),
            new Nevron.UI.WinForm.Controls.NHeaderColumnExtendedInfo(Point, System.Drawing.ContentAlignment.MiddleLeft, System.Drawing.ContentAlignment.MiddleLeft, System.Drawing.ContentAlignment.MiddleLeft, Nevron.UI.ImageTextRelation.ImageBeforeText, null, new Nevron.UI.NPadding(4, 2, 2, 4), true, Nevron.UI.WinForm.Controls.SortMode.Alphabetical, false)});
        m_lstPoints.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
        m_lstPoints.FullRowSelect = true;
        m_lstPoints.Name = "m_lstPoints";
        m_lstPoints.Sorting = System.Windows.Forms.SortOrder.Ascending;
        m_lstPoints.UseCompatibleStateImageBehavior = false;
        m_lstPoints.View = View.Details;
        m_lstPoints.SelectedIndexChanged += OnLstPointsSelectedIndexChanged;
        //
        // Point
        //
        resources.ApplyResources(Point, "Point");
        //
        // Angle
        //
        resources.ApplyResources(Angle, "Angle");
        //
        // Hierarchy
        //
        resources.ApplyResources(Hierarchy, "Hierarchy");
        //
        // Referenced
        //
        resources.ApplyResources(Referenced, "Referenced");
        //
        // AddPointDialog
        //
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_tblMain);
        Name = "AddPointDialog";
        m_tblMain.ResumeLayout(false);
        ResumeLayout(false);
    }

    private TableLayoutPanel m_tblMain;
    private Nevron.UI.WinForm.Controls.NButton m_btnCancel;
    private Nevron.UI.WinForm.Controls.NButton m_btnOk;
    private Nevron.UI.WinForm.Controls.NListView m_lstPoints;
    private ColumnHeader Point;
    private ColumnHeader Angle;
    private ColumnHeader Hierarchy;
    private ColumnHeader Referenced;
}
