/*
 * Lets the user edit the limits and severity regions of one or more XmcFixedLimitAlarm objects
 * together in a grid. Assigning AlarmCollection builds a working alarm: a clone of the single
 * alarm, a clone of the configuration all alarms share, or an empty alarm when they differ. It
 * then raises AlarmParametersDetermined, fills the severity choices and loads one row per band.
 * Grid edit handlers write changes into the working alarm only and set Helper.HasChanges. Reading
 * AlarmCollection copies the working limits and regions back into every alarm. m_bLoading keeps
 * programmatic filling from counting as user edits, and m_bRefresh queues a reload after an edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.DataGridView;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    public class XmcMultiEditFixedLimitAlarmGrid : UserControl
    {
        /// <summary>
        /// Raised from InitializeEditingAlarm for a non-empty collection. It carries the limits
        /// unit and hysteresis when all alarms agree, and null for a value that differs. It is not
        /// raised for an empty collection, because that case returns first.
        /// </summary>
        public event EventHandler<EventArgs<Unit, float?>>? AlarmParametersDetermined;

        /// <summary>
        /// The working copy that the grid edits. It is null before any collection is set or when
        /// the collection is empty.
        /// </summary>
        public XmcFixedLimitAlarm? EditingAlarm
        {
            get
            {
                return m_editingAlarm;
            }
        }
        public object[] AlarmCollection
        {
            // Every read first writes the working alarm back into the collection, so even reading
            // has side effects on the alarms.
            get
            {
                if (m_editingAlarm != null)
                {
                    EditAlarmCollection();
                }

                return m_alarmCollection!;
            }
            set
            {
                m_alarmCollection = value;
                // A null assignment stores null and skips all setup. The order matters: the
                // working alarm must exist before ConfigureColumns reads its Entity for severity
                // names, and the severity column needs its data source before LoadAlarm selects
                // values in it.
                if (m_alarmCollection != null)
                {
                    InitializeEditingAlarm();
                    ConfigureColumns();
                    LoadAlarm();
                }
            }
        }

        public XmcMultiEditFixedLimitAlarmGrid()
        {
            InitializeComponent();           
        }

        private void ConfigureColumns()
        {
            m_lowerLimitColumn.ValueType = typeof(float);
            m_upperLimitColumn.ValueType = typeof(float);
            // Uses the level's own name, unless the working alarm has an Entity supplying its own
            // severity names.
            Func<SeverityLevel, string?> getText = (l) => l.GetName(true);
            if (m_editingAlarm?.Entity != null)
            {
                getText = (l) => m_editingAlarm.Entity!.GetSeverityName(l, true);
            }

            // The combo lists Severity4 first, down to Severity0.
            IEnumerable<Pair<SeverityLevel, string>> items =
                new SeverityLevel[] { SeverityLevel.Severity4, SeverityLevel.Severity3, SeverityLevel.Severity2, SeverityLevel.Severity1, SeverityLevel.Severity0 }.Select(sl => new Pair<SeverityLevel, string>(sl, getText(sl)!));

            // nameof gives just "Item1" and "Item2", whatever the type arguments, which matches
            // the Pair built above.
            m_severityLevelColumn.ValueMember = nameof(Pair<int, string>.Item1);
            m_severityLevelColumn.DisplayMember = nameof(Pair<int, string>.Item2);
            m_severityLevelColumn.ValueType = typeof(SeverityLevel);
            m_severityLevelColumn.DataSource = items.ToArray();
        }

        private void InitializeEditingAlarm()
        {

            // With exactly one element that is not an XmcFixedLimitAlarm, m_editingAlarm keeps
            // whatever value it already held.
            switch (m_alarmCollection!.Length)
            {
                case 0:
                    m_editingAlarm = null;
                    return;
                case 1:
                    if (m_alarmCollection[0] is XmcFixedLimitAlarm alarm)
                    {
                        m_editingAlarm = (XmcFixedLimitAlarm)alarm.Clone();
                    }
                    break;
                default:
                    // Example: alarms with limits [10, 20], [10, 20] and [10, 30] do not all
                    // match, so a new empty alarm is edited instead.
                    m_editingAlarm = GetEditingAlarmFromCollection();

                    if (m_editingAlarm == null)
                    {
                        m_editingAlarm = new XmcFixedLimitAlarm();
                    }
                    break;
            }

            AlarmParametersDetermined?.Invoke(this, new EventArgs<Unit, float?>(GetAlarmUnitFromCollection()!, GetAlarmHysterisisFromCollection()));
        }

        /// <summary>
        /// Returns a clone of the first XmcFixedLimitAlarm in the collection, but only if every
        /// other alarm equals it by limits and regions. Elements of other types are skipped, and if
        /// no alarm is found the result is null. The call below binds to the private static Equals
        /// overload, because its parameter types are more specific than object's.
        /// </summary>
        private XmcFixedLimitAlarm? GetEditingAlarmFromCollection()
        {
            XmcFixedLimitAlarm? compare = null;
            foreach (var alarm in m_alarmCollection!)
            {
                var xmcAlarm = alarm as XmcFixedLimitAlarm;
                if (compare == null)
                {
                    compare = xmcAlarm;
                }
                if (xmcAlarm != null && !Equals(xmcAlarm, compare))
                {
                    return null;
                }
            }

            return (XmcFixedLimitAlarm?)compare?.Clone();
        }

        /// <summary>
        /// Takes the first alarm's LimitsUnit and returns null as soon as any alarm's unit differs
        /// from it. Non-alarm elements are ignored.
        /// </summary>
        private Unit? GetAlarmUnitFromCollection()
        {
            Unit? compare = null;
            foreach (var alarm in m_alarmCollection!)
            {
                var xmcAlarm = alarm as XmcFixedLimitAlarm;
                if (compare == null && xmcAlarm != null)
                {
                    compare = xmcAlarm.LimitsUnit;
                }
                if (xmcAlarm != null && !xmcAlarm.LimitsUnit.Equals(compare))
                {
                    return null;
                }
            }
            return compare;
        }
        /// <summary>
        /// Works the same way for Hysteresis: it returns the common value, or null when two alarms
        /// differ.
        /// </summary>
        private float? GetAlarmHysterisisFromCollection()
        {
            float? compare = null;
            foreach (var alarm in m_alarmCollection!)
            {
                var xmcAlarm = alarm as XmcFixedLimitAlarm;
                if (compare == null && xmcAlarm != null)
                {
                    compare = xmcAlarm.Hysteresis;
                }
                if (xmcAlarm != null && xmcAlarm.Hysteresis != compare)
                {
                    return null;
                }
            }
            return compare;
        }

        /// <summary>
        /// Fills rows top-down from the highest band, always writing into the grid's last row.
        /// Committing that row makes the grid append a fresh blank one below it. Example with
        /// limits [10, 20] and regions [R0, R1, R2]: the rows come out as 20..+∞ R2, then 10..20
        /// R1, then -∞..10 R0.
        /// </summary>
        private void LoadAlarm()
        {
            // Set while filling, so OnGridCellEndEdit ignores the tagged cells that FillRow
            // commits.
            m_bLoading = true;
            try
            {
                Clear();
                if (m_editingAlarm != null)
                {
                    int limitsCount = m_editingAlarm.Limits.Count;

                    if (limitsCount > 0)
                    {
                        int lastRegionIndex = m_editingAlarm.Regions.Count - 1;

                        var row = m_dgvAlarms.Rows[m_dgvAlarms.Rows.Count - 1];
                        FillRow(row, m_editingAlarm.Limits[lastRegionIndex - 1], Single.PositiveInfinity, m_editingAlarm.Regions[lastRegionIndex], lastRegionIndex - 1, lastRegionIndex);

                        for (int limitsIndex = limitsCount - 1; limitsIndex >= 0; limitsIndex--)
                        {
                            if (limitsIndex == 0)
                            {
                                row = m_dgvAlarms.Rows[m_dgvAlarms.Rows.Count - 1];
                                FillRow(row, Single.NegativeInfinity, m_editingAlarm.Limits[limitsIndex], m_editingAlarm.Regions[limitsIndex], limitsIndex, limitsIndex);
                            }
                            else
                            {
                                row = m_dgvAlarms.Rows[m_dgvAlarms.Rows.Count - 1];
                                FillRow(row!, m_editingAlarm.Limits[limitsIndex - 1], m_editingAlarm.Limits[limitsIndex], m_editingAlarm.Regions[limitsIndex], limitsIndex, limitsIndex);
                            }
                        }
                    }
                }
            }
            finally
            {
                m_bLoading = false;
            }
        }

        private void FillRow(DataGridViewRow row, float lowerLimit, float upperLimit, SeverityLevel level, int limitIndex, int levelIndex)
        {
            // Each BeginEdit fires OnGridEditingControlShowing, which stores the editing TextBox
            // or ComboBox in the field that is written just after.
            m_dgvAlarms.CurrentCell = row.Cells[m_lowerLimitColumn.Index];
            m_dgvAlarms.BeginEdit(true);
            m_txtLowerLimit.Text = lowerLimit.ToString();
            // The Tag is the index into Limits, used by OnGridCellEndEdit and the delete command.
            // Because a Tag is present, the commit is not taken as a new limit.
            m_dgvAlarms.CurrentCell.Tag = limitIndex;
            // An unbounded end is made read-only, so the outermost bands cannot get a finite bound
            // typed in.
            if (lowerLimit == Single.NegativeInfinity)
            {
                m_dgvAlarms.CurrentCell.ReadOnly = true;
            }
            m_dgvAlarms.EndEdit();

            m_dgvAlarms.CurrentCell = row.Cells[m_upperLimitColumn.Index];
            m_dgvAlarms.BeginEdit(true);
            m_txtUpperLimit!.Text = upperLimit.ToString();
            m_dgvAlarms.CurrentCell.Tag = limitIndex;
            if (upperLimit == Single.PositiveInfinity)
            {
                m_dgvAlarms.CurrentCell.ReadOnly = true;
            }
            m_dgvAlarms.EndEdit();

            var cell = row.Cells[m_colIcon.Index];
            cell.Value = level.GetIcon(m_editingAlarm?.Entity?.GetSeverityColor(level) ?? level.GetColor());

            m_dgvAlarms.CurrentCell = row.Cells[m_severityLevelColumn.Index];
            m_dgvAlarms.CurrentCell.ValueType = typeof(SeverityLevel);
            m_dgvAlarms.BeginEdit(true);
            m_cbxSeverityLevel.SelectedValue = level;
            // The severity cell's Tag is the index into Regions, not into Limits.
            m_dgvAlarms.CurrentCell.Tag = levelIndex;
            // Forces the cell to show the value just selected in the editing combo before the edit
            // ends.
            m_dgvAlarms.UpdateCellValue(m_dgvAlarms.CurrentCell.ColumnIndex, m_dgvAlarms.CurrentCell.RowIndex);
            m_dgvAlarms.EndEdit();
        }
        private void Clear()
        {
            m_dgvAlarms.Rows.Clear();
        }
        /// <summary>
        /// Runs posted from OnGridCellEndEdit. It resets m_bRefresh and rebuilds all rows from the
        /// working alarm.
        /// </summary>
        private void RefreshGrid()
        {
            Clear();
            m_bRefresh = false;
            LoadAlarm();
        }
        /// <summary>
        /// Two alarms match only if their Limits are equal element by element with exact float
        /// comparison, and their Regions match in count and order. Unit and hysteresis are checked
        /// separately.
        /// </summary>
        private static bool Equals(XmcFixedLimitAlarm alarm, XmcFixedLimitAlarm other)
        {
            if (alarm.Limits.Count == other.Limits.Count)
            {
                for (int index = 0; index < alarm.Limits.Count; index++)
                {
                    if (alarm.Limits[index] != other.Limits[index])
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            if (alarm.Regions.Count == other.Regions.Count)
            {
                for (int index = 0; index < alarm.Regions.Count; index++)
                {
                    if (!alarm.Regions[index].Equals(other.Regions[index]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// A 16x16 transparent bitmap. It is shown in place of the grid's default image in icon
        /// cells that have no value yet.
        /// </summary>
        private static Image GetDefaultImg()
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
                g.FillRectangle(new SolidBrush(Color.Transparent), 0, 0, 16, 16);

            return bmp;
        }

        private void OnContextMenuCommandClick(object sender, EventArgs e)
        {
            DataGridViewRow? row = m_dgvAlarms.CurrentRow;
            if (row != null)
            {
                // Column 0 is the lower-limit column, whose Tag holds the limit index. The blank
                // new row has no Tag and is ignored. Example with the rows above: both 20..+∞ and
                // 10..20 carry index 1, so deleting either one removes the limit 20.
                object? tag = m_dgvAlarms[0, row.Index].Tag;
                if (tag != null)
                {
                    int limitIndex = (int)tag;
                    m_editingAlarm!.Limits.RemoveAt(limitIndex);
                    Configurator.Common.Utils.Helper.HasChanges = true;
                    RefreshGrid();
                }
            }
        }

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {

            if (m_dgvAlarms != null && m_dgvAlarms.Rows != null)
            {
                // A column index of -1 is the row header. Other clicks start editing at once,
                // although the grid's EditMode only opens the editor on a keystroke.
                if (e.ColumnIndex != -1)
                {
                    if (e.RowIndex == m_dgvAlarms.Rows.Count - 1 && m_dgvAlarms.CurrentRow != null)
                    {
                        m_dgvAlarms!.CurrentRow!.Tag = true;
                    }
                    m_dgvAlarms.BeginEdit(true);
                }
            }
        }

        private void OnGridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            // Detaches the handler attached in OnGridEditingControlShowing. The grid reuses its
            // editing controls, and without this each edit would add another subscription.
            if (e.ColumnIndex == m_severityLevelColumn.Index)
            {
                m_cbxSeverityLevel.SelectedIndexChanged -= OnSeverityLevelSelectedIndexChanged;
            }
            else if (e.ColumnIndex == m_lowerLimitColumn.Index)
            {
                m_txtLowerLimit.KeyPress -= new KeyPressEventHandler(OnKeyPress);
            }
            else if (e.ColumnIndex == m_upperLimitColumn.Index)
            {
                m_txtUpperLimit.KeyPress -= new KeyPressEventHandler(OnKeyPress);
            }

            var cell = m_dgvAlarms.CurrentCell;
            // A cell with a value but no Tag can only be in the blank new row. Its parsed number
            // is appended to Limits, and Regions is left unchanged.
            if (cell != null && cell.Value != null && cell.Tag == null)
            {
                //add limit
                if (Double.TryParse(cell.Value.ToString(), out double value))
                {
                    m_editingAlarm?.Limits.Add((float)value);
                    m_bRefresh = true;
                    Configurator.Common.Utils.Helper.HasChanges = true;
                }
            }
            else
            {
                // A severity value does not parse as a number, so severity changes are applied by
                // OnSeverityLevelSelectedIndexChanged rather than here.
                if (!m_bLoading && cell != null && cell.Tag != null)
                {
                    int limitIndex = (int)cell.Tag;
                    if (cell.Value != null && Double.TryParse(cell.Value.ToString(), out double value))
                    {
                        //change limit
                        if (m_fBeginValue != value)
                        {
                            if (cell.OwningColumn == m_lowerLimitColumn)
                            {
                                // A lower bound equals the previous limit. Example: in row 1
                                // (10..20, Tag 1) the lower cell maps to Limits[0]. In row 0
                                // (20..+∞, Tag 1) it maps to Limits[1], which is that row's own
                                // index.
                                if (limitIndex > 0 && cell.RowIndex > 0)
                                {
                                    m_editingAlarm!.Limits[limitIndex - 1] = (float)value;
                                }
                                else
                                {
                                    m_editingAlarm!.Limits[limitIndex] = (float)value;
                                }
                            }
                            else if (cell.OwningColumn == m_upperLimitColumn)
                            {
                                m_editingAlarm!.Limits[limitIndex] = (float)value;
                            }

                            m_bRefresh = true;
                            Configurator.Common.Utils.Helper.HasChanges = true;
                        }
                    }
                }
            }

            if (m_bRefresh)
            {
                // The rebuild is posted instead of called, because clearing rows inside
                // CellEndEdit would re-enter the grid while it is still ending the edit.
                m_dgvAlarms.BeginInvoke(new RefreshGridDelegate(RefreshGrid));
            }
        }

        private delegate void RefreshGridDelegate();

        private void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Clears any refresh left from an earlier edit and records the starting value for the
            // change test in OnGridCellEndEdit.
            m_bRefresh = false;
            if (m_dgvAlarms.CurrentCell.Value == null)
            {
                m_fBeginValue = Single.NaN;
                return;
            }
            if (Double.TryParse(m_dgvAlarms.CurrentCell.Value.ToString(), out double value))
            {
                m_fBeginValue = (float)value;
            }
        }
        private void OnGridRowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var row = m_dgvAlarms.Rows[e.RowIndex];

            // Only a right-click on a row that is already selected opens the delete menu, at the
            // mouse position.
            if (e.Button == MouseButtons.Right && row.Selected)
            {
                row.ContextMenuStrip = m_strip;
                var mousePosition = m_dgvAlarms.PointToClient(Control.MousePosition);
                row.ContextMenuStrip.Show(m_dgvAlarms, mousePosition.X, mousePosition.Y);
            }
        }

        private void OnGridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            // Keeps a reference to the editing control the grid is about to show. FillRow writes
            // through these fields, and the handlers attached here are removed again in
            // OnGridCellEndEdit.
            if (m_dgvAlarms.CurrentCell.ColumnIndex == m_severityLevelColumn.Index)
            {
                m_cbxSeverityLevel = (ComboBox)e.Control;
                // Add an event handler to the ComboBox control.
                m_cbxSeverityLevel.SelectedIndexChanged += new EventHandler(OnSeverityLevelSelectedIndexChanged);
            }
            else if (m_dgvAlarms.CurrentCell.ColumnIndex == m_lowerLimitColumn.Index)
            {
                m_txtLowerLimit = (TextBox)e.Control;
                m_txtLowerLimit.KeyPress += new KeyPressEventHandler(OnKeyPress);
            }
            else if (m_dgvAlarms.CurrentCell.ColumnIndex == m_upperLimitColumn.Index)
            {
                m_txtUpperLimit = (TextBox)e.Control;
                m_txtUpperLimit.KeyPress += new KeyPressEventHandler(OnKeyPress);
            }

        }

        private static void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, Backspace, '-' and the Delete character, and swallows every
            // other key, including a decimal separator.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back && e.KeyChar != 45 && e.KeyChar != (char)Keys.Delete)
            {
                e.Handled = true;
            }
        }
        private void OnSeverityLevelSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            if (m_dgvAlarms.CurrentRow != null)
            {
                // In the blank new row there is no Tag, so only the displayed value changes and
                // Regions stays untouched.
                m_dgvAlarms.CurrentRow.Cells[m_severityLevelColumn.Index].Value = comboBox.SelectedValue;

                if (m_dgvAlarms.CurrentCell.Tag != null)
                {
                    // The Tag is the region index that FillRow stored. The level is written into
                    // the working alarm, and the icon is recoloured with the Entity's color when
                    // there is one.
                    int index = (int)m_dgvAlarms.CurrentCell.Tag;
                    SeverityLevel level = (SeverityLevel)m_dgvAlarms.CurrentCell.Value;
                    m_editingAlarm!.Regions[index] = level;
                    if (m_editingAlarm != null && m_editingAlarm.Entity != null)
                    {
                        m_dgvAlarms.CurrentRow.Cells[m_colIcon.Index].Value = level.GetIcon(m_editingAlarm.Entity.GetSeverityColor(level));
                    }
                    else
                    {
                        m_dgvAlarms.CurrentRow.Cells[m_colIcon.Index].Value = level.GetIcon(level.GetColor());
                    }
                    Configurator.Common.Utils.Helper.HasChanges = true;
                }
            }
        }

        private void OnCellFormating(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row 0 is skipped. Other icon cells still holding the new-row default are drawn with
            // the transparent image.
            if (e.ColumnIndex == m_colIcon.Index && e.RowIndex > 0)
            {
                DataGridViewImageCell cell = (DataGridViewImageCell)m_dgvAlarms.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell.Value == cell.DefaultNewRowValue)
                {
                    e.Value = m_emptyImg;
                }
            }
        }

        /// <summary>
        /// For each alarm, Limits is cleared and refilled from the working alarm, while Regions is
        /// overwritten entry by entry by index. Both properties are then pulsed through Binder. It
        /// is called from the AlarmCollection getter and is also public.
        /// </summary>
        public void EditAlarmCollection()
        {
            foreach (XmcFixedLimitAlarm alarm in m_alarmCollection!)
            {
                alarm.Limits.Clear();

                for (int limitIndex = 0; limitIndex < m_editingAlarm!.Limits.Count; limitIndex++)
                {
                    alarm.Limits.Add(m_editingAlarm.Limits[limitIndex]);

                }
                for (int regionIndex = 0; regionIndex < m_editingAlarm!.Regions.Count; regionIndex++)
                {
                    alarm.Regions[regionIndex] = m_editingAlarm.Regions[regionIndex];
                }
                Binder.Pulse(alarm, nameof(alarm.Limits));
                Binder.Pulse(alarm, nameof(alarm.Regions));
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XmcMultiEditFixedLimitAlarmGrid));
            this.m_dgvAlarms = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.m_lowerLimitColumn = new ch.AlraBex.Lantaria.Controls.DataGridView.LantariaDataGridViewWatermarkTextBoxColumn();
            this.m_upperLimitColumn = new ch.AlraBex.Lantaria.Controls.DataGridView.LantariaDataGridViewWatermarkTextBoxColumn();
            this.m_colIcon = new DataGridViewImageColumn();
            this.m_severityLevelColumn = new ch.AlraBex.Lantaria.Controls.DataGridView.LantariaDataGridViewWatermarkComboBoxColumn();
            this.m_toolStripItem = new ToolStripMenuItem();
            this.m_strip = new ContextMenuStrip(this.components);
            ((ISupportInitialize)(this.m_dgvAlarms)).BeginInit();
            this.m_strip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_dgvAlarms
            // 
            this.m_dgvAlarms.AllowUserToOrderColumns = true;
            this.m_dgvAlarms.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvAlarms.BackgroundColor = Color.FromArgb(225, 225, 225);
            this.m_dgvAlarms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvAlarms.Columns.AddRange(new DataGridViewColumn[] {this.m_lowerLimitColumn, this.m_upperLimitColumn, this.m_colIcon, this.m_severityLevelColumn});
            resources.ApplyResources(this.m_dgvAlarms, "m_dgvAlarms");
            this.m_dgvAlarms.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.m_dgvAlarms.GridColor = Color.FromArgb(180, 180, 180);
            this.m_dgvAlarms.Name = "m_dgvAlarms";
            this.m_dgvAlarms.CellBeginEdit += OnGridCellBeginEdit;
            this.m_dgvAlarms.CellFormatting += OnCellFormating;
            this.m_dgvAlarms.CellEndEdit += OnGridCellEndEdit;
            this.m_dgvAlarms.CellClick += OnGridCellClick;
            this.m_dgvAlarms.EditingControlShowing += OnGridEditingControlShowing;
            this.m_dgvAlarms.RowHeaderMouseClick += OnGridRowHeaderMouseClick;
            // 
            // m_lowerLimitColumn
            // 
            resources.ApplyResources(this.m_lowerLimitColumn, "m_lowerLimitColumn");
            this.m_lowerLimitColumn.Name = "m_lowerLimitColumn";
            this.m_lowerLimitColumn.Resizable = DataGridViewTriState.True;
            this.m_lowerLimitColumn.WatermarkText = "Enter value ...";
            // 
            // m_upperLimitColumn
            // 
            resources.ApplyResources(this.m_upperLimitColumn, "m_upperLimitColumn");
            this.m_upperLimitColumn.Name = "m_upperLimitColumn";
            this.m_upperLimitColumn.Resizable = DataGridViewTriState.True;
            this.m_upperLimitColumn.WatermarkText = "Enter value ...";
            // 
            // m_colIcon
            // 
            this.m_colIcon.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.m_colIcon, "m_colIcon");
            this.m_colIcon.Name = "m_colIcon";
            this.m_colIcon.ReadOnly = true;
            // 
            // m_severityLevelColumn
            // 
            this.m_severityLevelColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.m_severityLevelColumn, "m_severityLevelColumn");
            this.m_severityLevelColumn.Name = "m_severityLevelColumn";
            this.m_severityLevelColumn.WatermarkText = "Enter value ...";
            // 
            // m_toolStripItem
            // 
            this.m_toolStripItem.Name = "m_toolStripItem";
            resources.ApplyResources(this.m_toolStripItem, "m_toolStripItem");
            this.m_toolStripItem.Click += OnContextMenuCommandClick;
            // 
            // m_strip
            //
            this.m_strip.Items.AddRange(new ToolStripItem[] {this.m_toolStripItem});
            this.m_strip.Name = "m_strip";
            resources.ApplyResources(this.m_strip, "m_strip");
            // 
            // XmcMultiEditFixedLimitAlarmGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_dgvAlarms);
            this.DoubleBuffered = true;
            this.Name = "XmcMultiEditFixedLimitAlarmGrid";
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvAlarms)).EndInit();
            this.m_strip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private IContainer? components;
        /// <summary>
        /// The grid showing one row per band, in the column order lower limit, upper limit, icon,
        /// severity.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NDataGridView m_dgvAlarms;
        
        /// <summary>
        /// The editing controls the grid last showed for each column, captured in
        /// OnGridEditingControlShowing.
        /// </summary>
        private TextBox m_txtLowerLimit;
        private TextBox m_txtUpperLimit;
        private ComboBox m_cbxSeverityLevel;

        private XmcFixedLimitAlarm? m_editingAlarm;
        private ToolStripMenuItem m_toolStripItem;
        /// <summary>
        /// True only while LoadAlarm fills rows.
        /// </summary>
        private bool m_bLoading = false;
        /// <summary>
        /// Set by an accepted edit, so OnGridCellEndEdit posts RefreshGrid.
        /// </summary>
        private bool m_bRefresh = false;
        /// <summary>
        /// Numeric cell value at edit start, or NaN for an empty cell.
        /// </summary>
        private float m_fBeginValue;
        private object[]? m_alarmCollection;
        private ContextMenuStrip m_strip;
        /// <summary>
        /// Static, so one bitmap is shared by every instance of the control.
        /// </summary>
        private static readonly Image m_emptyImg = GetDefaultImg();
        private LantariaDataGridViewWatermarkTextBoxColumn m_lowerLimitColumn;
        private LantariaDataGridViewWatermarkTextBoxColumn m_upperLimitColumn;
        private DataGridViewImageColumn m_colIcon;
        private LantariaDataGridViewWatermarkComboBoxColumn m_severityLevelColumn;
    }
}
