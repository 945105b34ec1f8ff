/*
 * Shows a set of objects as rows of an editable tree list, with one column per distinct property
 * display name and each cell bound to the matching property of its row object. Setting
 * AvailableProperties rebuilds the columns, and setting DisplayObjects rebuilds and binds the
 * rows. Both setters first unbind and clear the existing rows and reset the column mode to All.
 * The mode combo box and DisplayColumns stay in sync. A fit-to-content notification that does not
 * come from a mode change switches the mode to Custom. Selection-change notifications and clicks
 * raise SelectedObjectsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls;


namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;


public class MultiEditGrid: UserControl
{
    /// <summary>
    /// These are compared against NotifyCode in OnItemNotify and OnColumnNotify, and any other code
    /// is ignored.
    /// </summary>
    private const int NotifyCodeSelectionChanged = 11;
    private const int NotifyCodeFitToContentCompleted = 24;

    /// <summary>
    /// These descriptors define the columns; descriptors that share a display name also share one
    /// column.
    /// </summary>
    private LantariaConfiguratorPropertyDescriptor[] m_availableProperties;
    private object[] m_displayObjects;
    private ColumnsDisplayMode m_displayColumns;
    /// <summary>
    /// This is true only while UpdateDisplayColumns runs, so the fit it triggers is not taken as a
    /// reason to switch to Custom.
    /// </summary>
    private bool m_usingColumnsDisplayMode;
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel m_tlPanel;
    private Label m_lblMode;
    private ComboBox m_cbxMode;
    private NUIPanel nuiPanel1;
    private LantariaTreeList m_tlMultiEdit;

    public event EventHandler SelectedObjectsChanged;
    public LantariaConfiguratorPropertyDescriptor[] AvailableProperties
    {
        get { return m_availableProperties; }
        set
        {
            // This is a reference comparison, so assigning the same array instance does nothing
            // even if its contents changed.
            if (value != m_availableProperties)
            {
                // Rows must be unbound before the columns are cleared, because Unbind reads each
                // descriptor list from the cell's column Tag.
                UnbindControl();
                m_tlMultiEdit.Columns.Clear();
                m_availableProperties = value;
                CreateColumns();
            }
        }
    }
    public object[] DisplayObjects
    {
        get { return m_displayObjects; }
        set
        {
            if (value != m_displayObjects)
            {
                UnbindControl();
                m_displayObjects = value;
                // Rows are built only when there are both columns and objects; an empty array
                // leaves the grid cleared.
                if (m_availableProperties.Length > 0 && m_displayObjects.Length > 0)
                {
                    BindControl();
                }
            }
        }        
    }
    public ColumnsDisplayMode DisplayColumns
    {
        get { return m_displayColumns; }
        set
        {
            // Setting the combo's SelectedItem fires OnModeSelectedIndexChanged, which assigns
            // this property again. The equality check turns that re-entry into a no-op.
            if (value != m_displayColumns)
            {
                m_displayColumns = value;
                m_cbxMode.SelectedItem = m_displayColumns;
                UpdateDisplayColumns();
            }
        }
    }
    public Object[] SelectedObjects
    {
        get
        {
            // Nodes without a Tag are skipped, so the result holds only objects whose rows
            // finished binding.
            return m_tlMultiEdit.SelectedNodes
                                .Where(n => n.Tag != null)
                                .Select(n => n.Tag)
                                .ToArray();
        }
    }


    public MultiEditGrid()
    {
        InitializeComponent();
        // Fills the combo with every ColumnsDisplayMode value.
        m_cbxMode.DataSource = Enum.GetValues(typeof(ColumnsDisplayMode));
    }
    /// <summary>
    /// Lets callers use the grid wherever the inner tree list is expected.
    /// </summary>
    public static implicit operator NTreeList(MultiEditGrid grid)
    {
        return (grid.m_tlMultiEdit);
    }


    private void CreateColumns()
    {
        if (!m_availableProperties.Any()) return;
        // Descriptors with the same DisplayName share one column, and that column's Tag keeps all
        // of them. For example, two Timeout descriptors for different component types make one
        // Timeout column, and Bind later picks the descriptor that fits each row's object.
        var groups = m_availableProperties.GroupBy(p => p.DisplayName);
        foreach (var group in groups)
        {
            var column = new NTreeListColumn
            {
                Name = group.Key,
                Tag = group.ToArray()
            };
            column.Header.Text = group.Key; //friendly name
            m_tlMultiEdit.Columns.Add(column);
        }
    }
    private void BindControl()
    {
        // Caches HasProperty results per runtime type and descriptor for this bind pass only, so
        // each type is checked once per descriptor however many rows share that type.
        var hasPropertyDictionary = new Dictionary<Type, Dictionary<LantariaConfiguratorPropertyDescriptor, bool>>();
        foreach (var obj in m_displayObjects)
        {
            var node = new NTreeListNode();
            m_tlMultiEdit.Nodes.Add(node);
            Bind(node, obj, hasPropertyDictionary);
        }
        BestFitColumns();
    }
    private void Bind(NTreeListNode row, object obj, IDictionary<Type, Dictionary<LantariaConfiguratorPropertyDescriptor, bool>> hasPropertyDictionary)
    {
        Type objType = obj.GetType();
        if (!hasPropertyDictionary.ContainsKey(objType))
        {
            hasPropertyDictionary.Add(objType, new Dictionary<LantariaConfiguratorPropertyDescriptor, bool>());
        }
        Dictionary<LantariaConfiguratorPropertyDescriptor, bool> typeDictionary = hasPropertyDictionary[objType];
        // Only columns that carry a descriptor array take part; the row gets no cell in any other
        // column.
        foreach (NTreeListColumn col in m_tlMultiEdit.Columns)
        {
            if (!(col.Tag is LantariaConfiguratorPropertyDescriptor[] properties))
                continue;
            
            // The first descriptor whose component type accepts the object is used; if none does,
            // the row gets no cell in this column.
            var property = properties.FirstOrDefault(p => p.ComponentType.IsInstanceOfType(obj));
            if (property == null)
                continue;

            // The cell is added before the HasProperty check, so an object that lacks the property
            // still gets an empty, unbound cell.
            var subItem = new LantariaTreeListNodeStringSubItem { Column = col };
            row.SubItems.Add(subItem);

            bool hasProperty;
            if (typeDictionary.ContainsKey(property))
            {
                hasProperty = typeDictionary[property];
            }
            else
            {
                hasProperty = property.HasProperty(obj);
                typeDictionary.Add(property, hasProperty);
            }

            if (!hasProperty)
                continue;

            // With an adapter, the adapter is bound in place of the cell and stored in the cell
            // Tag. Unbind relies on that Tag to find the adapter and release it.
            if (property.HasDocumentGridAdapter)
            {
                var adapter = property.CreateDocumentGridAdapter(subItem);
                subItem.Tag = adapter;
                Binder.Bind(obj, property.Name, adapter, true);
            }
            else
            {
                Binder.Bind(obj, property.Name, subItem, true);
            }
        }

        // Setting the Tag last marks the row as bound; Unbind and SelectedObjects both check it.
        row.Tag = obj;
    }

    private void UnbindControl()
    {
        foreach (NTreeListNode row in m_tlMultiEdit.Nodes)
        {
            Unbind(row);
        }
        m_tlMultiEdit.ClearAllNodes();
        // Going through the setter, this reapplies All only when the mode was something else.
        DisplayColumns = ColumnsDisplayMode.All;
    }
    private static void Unbind(NTreeListNode row)
    {
        // A row without a Tag never finished binding and has nothing to release.
        object obj = row.Tag;
        if (obj == null)
            return;

        foreach (NTreeListNodeSubItem subItem in row.SubItems)
        {
            if (!(subItem.Column.Tag is LantariaConfiguratorPropertyDescriptor[] properties))
                continue;

            var property = properties.FirstOrDefault(p => p.ComponentType.IsInstanceOfType(obj));
            if (property == null) continue;
            
            if (subItem.Tag is DocumentGridAdapter adapter)
            {
                Binder.Unbind(obj, property.Name, adapter);
                subItem.Tag = null;
            }
            else
            {
                // A plain cell is unbound only when the object has the property, mirroring Bind,
                // which skipped binding otherwise. Here HasProperty is called again rather than
                // read from a cache.
                if (property.HasProperty(obj))
                    Binder.Unbind(obj, property.Name, (LantariaTreeListNodeStringSubItem)subItem);
            }
        }

        row.Tag = null;
    }

    private void OnItemNotify(object sender, NLightUIItemNotifyData data)
    {
        switch (data.NotifyCode)
        {
            case NotifyCodeSelectionChanged:
                if (SelectedObjectsChanged != null)
                {
                    SelectedObjectsChanged(this, EventArgs.Empty);
                }
                break;
        }
    }
    private void OnMultiEditMouseClick(object sender, MouseEventArgs e)
    {
        if (SelectedObjectsChanged != null)
        {
            SelectedObjectsChanged(this, EventArgs.Empty);
        }
    }
    private void OnColumnNotify(object sender, NTreeListColumnNotifyData data)
    {
        switch (data.NotifyCode)
        {
            case NotifyCodeFitToContentCompleted:
                // Fits caused by UpdateDisplayColumns are ignored; any other completed fit
                // switches the mode to Custom.
                if (!m_usingColumnsDisplayMode)
                {
                    DisplayColumns = ColumnsDisplayMode.Custom;
                }
                break;
        }
    }
    private void OnModeSelectedIndexChanged(object sender, EventArgs e)
    {
        // A null SelectedItem means nothing is selected, and it is ignored.
        if (m_cbxMode.SelectedItem != null)
        {
            DisplayColumns = (ColumnsDisplayMode)m_cbxMode.SelectedItem;
        }
    }
    private void UpdateDisplayColumns()
    {
        // Custom matches neither case, so it keeps the current visibility and only refits the
        // widths. The finally block clears the flag even if showing or fitting throws.
        try
        {
            m_usingColumnsDisplayMode = true;
            switch (m_displayColumns)
            {
                case ColumnsDisplayMode.All:
                    ShowAllColumns();
                    break;
                case ColumnsDisplayMode.Common:
                    ShowCommonColumns();
                    break;
            }
            BestFitColumns();
        }
        finally
        {
            m_usingColumnsDisplayMode = false;
        }
    }
    private void ShowCommonColumns()
    {
        for (var i = 0; i < m_tlMultiEdit.Columns.Count; i++)
        {
            if (!(m_tlMultiEdit.Columns[i].Tag is LantariaConfiguratorPropertyDescriptor[] properties)) continue;
            
            // A column stays visible only if every row's object has the property through some
            // descriptor. For example, with three rows where one object lacks it, visible ends
            // false. With no rows, the column stays visible.
            var visible = true;
            foreach (NTreeListNode row in m_tlMultiEdit.Nodes)
            {
                visible &= properties.Any(p => p.HasProperty(row.Tag));
            }
            m_tlMultiEdit.Columns[i].Visible = visible;
        }
    }
    private void BestFitColumns()
    {
        foreach (NTreeListColumn col in m_tlMultiEdit.Columns)
        {
            // The minimum width is the header text width in the default font, rounded up (57.2 px
            // becomes 58), so BestFit cannot make a column narrower than its header.
            SizeF size = GraphicsHelper.MeasureString(col.Header.Text, SystemFonts.DefaultFont);
            int minWidth= (int)Math.Ceiling(size.Width);
            col.MinimumWidth = minWidth;
        }
        m_tlMultiEdit.BestFit(m_tlMultiEdit.Columns.ToArray());
    }

    private void ShowAllColumns()
    {
        for (var i = 0; i < m_tlMultiEdit.Columns.Count; i++)
        {
            m_tlMultiEdit.Columns[i].Visible = true;
        }
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    /// <summary>
    /// Designer layout: the mode label and combo box sit in the right two columns of a one-row
    /// table docked to the top, where the first column's 100% share pushes them right. The tree
    /// list fills the rest of the control and allows multi-extended selection.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_tlPanel = new TableLayoutPanel();
        this.m_lblMode = new Label();
        this.m_cbxMode = new ComboBox();
        this.nuiPanel1 = new NUIPanel();
        this.m_tlMultiEdit = new LantariaTreeList();
        this.m_tlPanel.SuspendLayout();
        this.nuiPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_tlPanel
        // 
        this.m_tlPanel.ColumnCount = 3;
        this.m_tlPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.m_tlPanel.ColumnStyles.Add(new ColumnStyle());
        this.m_tlPanel.ColumnStyles.Add(new ColumnStyle());
        this.m_tlPanel.Controls.Add(m_lblMode, 1, 0);
        this.m_tlPanel.Controls.Add(m_cbxMode, 2, 0);
        this.m_tlPanel.Dock = DockStyle.Top;
        this.m_tlPanel.Location = new Point(0, 0);
        this.m_tlPanel.Name = "m_tlPanel";
        this.m_tlPanel.RowCount = 1;
        this.m_tlPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.m_tlPanel.Size = new Size(545, 34);
        this.m_tlPanel.TabIndex = 1;
        // 
        // m_lblMode
        // 
        this.m_lblMode.AutoSize = true;
        this.m_lblMode.Dock = DockStyle.Fill;
        this.m_lblMode.Location = new Point(381, 0);
        this.m_lblMode.Name = "m_lblMode";
        this.m_lblMode.Size = new Size(34, 34);
        this.m_lblMode.TabIndex = 0;
        this.m_lblMode.Text = "Mode";
        this.m_lblMode.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // m_cbxMode
        // 
        this.m_cbxMode.Dock = DockStyle.Bottom;
        this.m_cbxMode.FormattingEnabled = true;
        this.m_cbxMode.Location = new Point(421, 10);
        this.m_cbxMode.Name = "m_cbxMode";
        this.m_cbxMode.Size = new Size(121, 21);
        this.m_cbxMode.TabIndex = 1;
        this.m_cbxMode.SelectedIndexChanged += new EventHandler(this.OnModeSelectedIndexChanged);
        // 
        // nuiPanel1
        // 
        this.nuiPanel1.Border.Style = BorderStyle3D.Flat;
        this.nuiPanel1.Controls.Add(m_tlMultiEdit);
        this.nuiPanel1.Dock = DockStyle.Fill;
        this.nuiPanel1.Location = new Point(0, 34);
        this.nuiPanel1.Name = "nuiPanel1";
        this.nuiPanel1.Size = new Size(545, 371);
        this.nuiPanel1.TabIndex = 2;
        this.nuiPanel1.Text = "nuiPanel1";
        // 
        // m_tlMultiEdit
        // 
        this.m_tlMultiEdit.AutoSizeColumns = false;
        this.m_tlMultiEdit.Dock = DockStyle.Fill;
        this.m_tlMultiEdit.Location = new Point(0, 0);
        this.m_tlMultiEdit.Name = "m_tlMultiEdit";
        this.m_tlMultiEdit.SelectionMode = ItemSelectionMode.MultiExtended;
        this.m_tlMultiEdit.Size = new Size(545, 371);
        this.m_tlMultiEdit.TabIndex = 1;
        this.m_tlMultiEdit.Text = "m_uiTreeList";
        this.m_tlMultiEdit.ColumnNotify += new NTreeListColumnNotifyEventHandler(this.OnColumnNotify);
        this.m_tlMultiEdit.ItemNotify += new NLightUIItemNotifyEventHandler(this.OnItemNotify);
        this.m_tlMultiEdit.MouseClick += new MouseEventHandler(this.OnMultiEditMouseClick);
        // 
        // MultiEditGrid
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(nuiPanel1);
        this.Controls.Add(m_tlPanel);
        this.Name = "MultiEditGrid";
        this.Size = new Size(545, 405);
        this.m_tlPanel.ResumeLayout(false);
        this.m_tlPanel.PerformLayout();
        this.nuiPanel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// All shows every column, Common shows only the columns that every row supports, and Custom
    /// leaves visibility unchanged.
    /// </summary>
    public enum ColumnsDisplayMode
    {
        All,
        Common,
        Custom
    }
}
