/*
 * Shows a grid with one editable row per data buffer (one to three), then a read-only total row
 * and a read-only recording-duration row, each with description, duration and data-set columns.
 * Each buffer row has an update rate, and its duration is its data-set count times that rate.
 * Initialize must run first: until then the rate array and bindables are null and the row count is
 * zero. Grid edits and SetRowUpdateRate both push the row's duration to its bindable and then
 * recompute the total row, while a value set through a bindable is written back into its row's
 * cells.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria.Controls;
    using ch.AlraBex.Lantaria.Controls.DataGridView;

    using Nevron.UI.WinForm.Controls;

    public class XmcCardBufferSetup : UserControl
    {
        /// <summary>
        /// Number of buffer rows; the total row sits at this index and the recording-duration row
        /// at this index plus one.
        /// </summary>
        private int m_bufferRowsCount;
        /// <summary>
        /// Last value written into the recording-duration row's data-set cell.
        /// </summary>
        private int m_maximumAvailable;

        /// <summary>
        /// One bindable per buffer row; the array index equals the grid row index.
        /// </summary>
        private RowValueBindable[] m_rowsBindables;

        private IContainer components = null;
        private NDataGridView m_dataGridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private StringList m_strings;
        private LantariaDataGridViewTimeSpanBoxColumn lantariaDataGridViewTimeSpanBoxColumn1;
        private DataGridViewTextBoxColumn m_colDescription;
        private LantariaDataGridViewTimeSpanBoxColumn m_colDuration;
        private LantariaDataGridViewIntegerTextEditColumn m_colDataSets;

        public XmcCardBufferSetup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets current rows update rates
        /// </summary>
        public TimeSpan[] RowsUpdateRates { get; private set; }

        /// <summary>
        /// Bindings for buffer rows durations
        /// </summary>
        [Browsable(false)]
        public System.Collections.Generic.IReadOnlyList<ch.AlraBex.Lantaria.Controls.Binding.IBindable> RowsBindables
        {
            get
            {
                return this.m_rowsBindables;
            }
        }

        /// <summary>
        /// Gets or sets maximum number of data sets
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaximumAvailable
        {
            get
            {
                return this.m_maximumAvailable;
            }

            set
            {
                this.m_maximumAvailable = value;
                // Only the data-set cell of the recording-duration row is written; its duration
                // cell is left as it is.
                this.m_dataGridView.Rows[this.m_bufferRowsCount + 1].Cells[this.m_colDataSets.Index].Value = value;
            }
        }

        /// <summary>
        /// Allowed counts are 1 to 3. Calling it again resets every update rate to zero and
        /// replaces the bindables, so earlier subscribers to RowsBindables are no longer notified.
        /// </summary>
        public void Initialize(int bufferRowsCount)
        {
            if (bufferRowsCount < 1 || bufferRowsCount > 3)
            {
                throw new ArgumentOutOfRangeException("bufferRowsCount", "Value should be between [1;3]");
            }

            this.m_bufferRowsCount = bufferRowsCount;

            this.RowsUpdateRates = new TimeSpan[this.m_bufferRowsCount];
            this.m_rowsBindables = new RowValueBindable[this.m_bufferRowsCount];
            for (var i = 0; i < this.m_bufferRowsCount; i++)
            {
                this.m_rowsBindables[i] = new RowValueBindable(this, i);
            }

            this.InitializeGrid();
        }

        public void SetRowText(int rowIndex, string text)
        {
            this.m_dataGridView.Rows[rowIndex].Cells[this.m_colDescription.Index].Value = text;
        }

        /// <summary>
        /// Unlike SetRowUpdateRate this does no range check, so an index outside the buffer rows
        /// throws from the array.
        /// </summary>
        public TimeSpan GetRowUpdateRate(int rowIndex)
        {
            return this.RowsUpdateRates[rowIndex];
        }

        /// <summary>
        /// An index outside the buffer rows is ignored silently. The row's duration is recomputed
        /// from its current data-set count, so with a rate of 500 ms and 120 data sets the duration
        /// cell becomes 60 s.
        /// </summary>
        public void SetRowUpdateRate(int rowIndex, TimeSpan value)
        {
            if (rowIndex < 0 || rowIndex >= this.m_bufferRowsCount)
            {
                return;
            }

            this.RowsUpdateRates[rowIndex] = value;
            TimeSpan duration = this.GetDurationFromNumberOfItems(rowIndex);
            this.m_dataGridView.Rows[rowIndex].Cells[this.m_colDuration.Index].Value = duration;
            this.m_rowsBindables[rowIndex].NotifyChanged(duration);
            this.UpdateGridContent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows are reused: extra rows are removed from the top and missing ones appended, so
        /// re-initializing from 3 buffers to 1 leaves 3 rows instead of 5.
        /// </summary>
        private void InitializeGrid()
        {
            int rowsCount = this.m_bufferRowsCount + 2; // Add total and recording time rows.

            while (this.m_dataGridView.Rows.Count > rowsCount)
            {
                this.m_dataGridView.Rows.RemoveAt(0);
            }

            if (this.m_dataGridView.Rows.Count < rowsCount)
            {
                this.m_dataGridView.Rows.Add(rowsCount - this.m_dataGridView.Rows.Count);
            }

            // Buffer rows are made editable again, since rows kept from an earlier call may have
            // been total rows set read-only.
            for (var i = 0; i < this.m_bufferRowsCount; i++)
            {
                this.m_dataGridView.Rows[i].ReadOnly = false;
                ((LantariaDataGridViewTimeSpanBoxCell)this.m_dataGridView.Rows[i].Cells[this.m_colDuration.Index]).ShowZero = true;
            }

            // Make total rows read only and set header text.
            this.m_dataGridView.Rows[this.m_bufferRowsCount].ReadOnly = true;
            this.m_dataGridView.Rows[this.m_bufferRowsCount + 1].ReadOnly = true;

            this.m_dataGridView.Rows[this.m_bufferRowsCount].Cells[this.m_colDescription.Index].Value = this.m_strings["RowTotalDescription"];
            this.m_dataGridView.Rows[this.m_bufferRowsCount + 1].Cells[this.m_colDescription.Index].Value = this.m_strings["RecordingDuration"];

            ((LantariaDataGridViewTimeSpanBoxCell)this.m_dataGridView.Rows[this.m_bufferRowsCount].Cells[this.m_colDuration.Index]).ShowZero = true;
            ((LantariaDataGridViewTimeSpanBoxCell)this.m_dataGridView.Rows[this.m_bufferRowsCount + 1].Cells[this.m_colDuration.Index]).ShowZero = false;

            // remove selection from initial grid fill
            this.m_dataGridView.CurrentCell = null;
        }

        private TimeSpan GetRowDurationValue(int rowIndex)
        {
            // An empty or non-TimeSpan cell counts as zero duration.
            return this.m_dataGridView.Rows[rowIndex].Cells[this.m_colDuration.Index].Value as TimeSpan? ?? TimeSpan.Zero;
        }

        private int GetRowNumberOfItems(int rowIndex)
        {
            // An empty or non-integer cell counts as zero data sets.
            return this.m_dataGridView.Rows[rowIndex].Cells[this.m_colDataSets.Index].Value as int? ?? 0;
        }

        /// <summary>
        /// Only buffer rows are summed; for example rows of 60 s/120 and 30 s/60 give a total row
        /// of 90 s and 180 data sets.
        /// </summary>
        private void UpdateGridContent()
        {
            int dataSets = 0;
            TimeSpan time = TimeSpan.Zero;

            for (var i = 0; i < this.m_bufferRowsCount; i++)
            {
                time += this.GetRowDurationValue(i);
                dataSets += this.GetRowNumberOfItems(i);
            }

            this.m_dataGridView.Rows[this.m_bufferRowsCount].Cells[this.m_colDuration.Index].Value = time;
            this.m_dataGridView.Rows[this.m_bufferRowsCount].Cells[this.m_colDataSets.Index].Value = dataSets;

            // remove selection from editing field
            this.m_dataGridView.CurrentCell = null;
        }

        private TimeSpan GetDurationFromNumberOfItems(int rowIndex)
        {
            // The int count is multiplied by the rate's long tick count, so the product is
            // computed in long.
            return TimeSpan.FromTicks(this.GetRowNumberOfItems(rowIndex) * this.RowsUpdateRates[rowIndex].Ticks);
        }

        /// <summary>
        /// Header (index -1), total and recording rows are ignored. An edited duration is taken as
        /// typed, while an edited data-set count yields count times rate; that computed duration is
        /// sent to the bindable but not written into the duration cell.
        /// </summary>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.m_bufferRowsCount)
            {
                return;
            }

            TimeSpan duration;

            if (e.ColumnIndex == this.m_colDuration.Index)
            {
                duration = this.GetRowDurationValue(e.RowIndex);
            }
            else if (e.ColumnIndex == this.m_colDataSets.Index)
            {
                duration = this.GetDurationFromNumberOfItems(e.RowIndex);
            }
            else
            {
                return;
            }

            this.m_rowsBindables[e.RowIndex].NotifyChanged(duration);
            this.UpdateGridContent();
        }

        /// <summary>
        /// Designer-generated layout; the grid holds the description, duration and data-set
        /// columns, m_strings supplies the two labels looked up in InitializeGrid, and
        /// CellValueChanged is wired to OnCellValueChanged here.
        /// </summary>
        private void InitializeComponent()
        {
            StringList.LocalizedString localizedString1 = new StringList.LocalizedString();
            StringList.LocalizedString localizedString2 = new StringList.LocalizedString();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.m_dataGridView = new NDataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.lantariaDataGridViewTimeSpanBoxColumn1 = new LantariaDataGridViewTimeSpanBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.m_strings = new StringList();
            this.m_colDescription = new DataGridViewTextBoxColumn();
            this.m_colDuration = new LantariaDataGridViewTimeSpanBoxColumn();
            this.m_colDataSets = new LantariaDataGridViewIntegerTextEditColumn();
            ((ISupportInitialize)this.m_dataGridView).BeginInit();
            this.SuspendLayout();

            // m_dataGridView
            this.m_dataGridView.AllowUserToAddRows = false;
            this.m_dataGridView.AllowUserToDeleteRows = false;
            this.m_dataGridView.AllowUserToResizeRows = false;
            this.m_dataGridView.BackgroundColor = Color.FromArgb(225, 225, 225);
            this.m_dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.m_dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.m_colDescription, this.m_colDuration, this.m_colDataSets });
            this.m_dataGridView.Dock = DockStyle.Fill;
            this.m_dataGridView.GridColor = Color.FromArgb(180, 180, 180);
            this.m_dataGridView.Location = new Point(0, 0);
            this.m_dataGridView.MultiSelect = false;
            this.m_dataGridView.Name = "m_dataGridView";
            this.m_dataGridView.RowHeadersVisible = false;
            this.m_dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.m_dataGridView.ShowCellToolTips = false;
            this.m_dataGridView.Size = new Size(809, 366);
            this.m_dataGridView.TabIndex = 0;
            this.m_dataGridView.UseColumnContextMenu = false;
            this.m_dataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.OnCellValueChanged);

            // dataGridViewTextBoxColumn1
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 0.6f;
            this.dataGridViewTextBoxColumn1.HeaderText = "Description";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;

            // lantariaDataGridViewTimeSpanBoxColumn1
            this.lantariaDataGridViewTimeSpanBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.lantariaDataGridViewTimeSpanBoxColumn1.FillWeight = 0.2f;
            this.lantariaDataGridViewTimeSpanBoxColumn1.HeaderText = "Duration";
            this.lantariaDataGridViewTimeSpanBoxColumn1.Name = "lantariaDataGridViewTimeSpanBoxColumn1";
            this.lantariaDataGridViewTimeSpanBoxColumn1.Resizable = DataGridViewTriState.False;
            this.lantariaDataGridViewTimeSpanBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;

            // dataGridViewTextBoxColumn2
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.FillWeight = 0.2f;
            this.dataGridViewTextBoxColumn2.HeaderText = "Data sets";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;

            // m_strings
            localizedString1.Key = "RowTotalDescription";
            localizedString1.Value = "Total";
            localizedString2.Key = "RecordingDuration";
            localizedString2.Value = "Recording duration";
            this.m_strings.Strings = new StringList.LocalizedString[] { localizedString1, localizedString2 };

            // m_colDescription
            this.m_colDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.m_colDescription.FillWeight = 0.6f;
            this.m_colDescription.HeaderText = "Description";
            this.m_colDescription.Name = "m_colDescription";
            this.m_colDescription.ReadOnly = true;
            this.m_colDescription.Resizable = DataGridViewTriState.False;
            this.m_colDescription.SortMode = DataGridViewColumnSortMode.NotSortable;

            // m_colDuration
            this.m_colDuration.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.m_colDuration.FillWeight = 0.2f;
            this.m_colDuration.HeaderText = "Duration";
            this.m_colDuration.Name = "m_colDuration";
            this.m_colDuration.Resizable = DataGridViewTriState.False;
            this.m_colDuration.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.m_colDuration.UseDays = false;
            this.m_colDuration.UseMilliseconds = false;

            // m_colDataSets
            this.m_colDataSets.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = "0";
            this.m_colDataSets.DefaultCellStyle = dataGridViewCellStyle1;
            this.m_colDataSets.EditValue = null;
            this.m_colDataSets.FillWeight = 0.2f;
            this.m_colDataSets.HeaderText = "Data sets";
            this.m_colDataSets.Name = "m_colDataSets";
            this.m_colDataSets.Resizable = DataGridViewTriState.False;
            this.m_colDataSets.SortMode = DataGridViewColumnSortMode.NotSortable;

            // XmcCardBufferSetup
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_dataGridView);
            this.Name = "XmcCardBufferSetup";
            this.Size = new Size(809, 366);
            ((ISupportInitialize)this.m_dataGridView).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adapts one buffer row to IBindable: bound values come in through Value and changes go
        /// out through ValueChanged.
        /// </summary>
        private class RowValueBindable : ch.AlraBex.Lantaria.Controls.Binding.IBindable
        {
            private readonly XmcCardBufferSetup m_parent;
            private readonly int m_rowIndex;

            public RowValueBindable(XmcCardBufferSetup parent, int rowIndex)
            {
                this.m_parent = parent;
                this.m_rowIndex = rowIndex;
            }

            public event ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler ValueChanged;

            /// <summary>
            /// Values that are not TimeSpan are ignored.
            /// </summary>
            object ch.AlraBex.Lantaria.Controls.Binding.IBindable.Value
            {
                set
                {
                    if (value is TimeSpan)
                    {
                        var time = (TimeSpan)value;
                        // Integer division truncates, so 1.3 s at a 500 ms rate gives 2 data sets
                        // while the duration cell still receives 1.3 s.
                        int items = (int)(time.Ticks / (this.m_parent.RowsUpdateRates[this.m_rowIndex].Ticks));

                        var row = this.m_parent.m_dataGridView.Rows[this.m_rowIndex];
                        row.Cells[this.m_parent.m_colDataSets.Index].Value = items;
                        row.Cells[this.m_parent.m_colDuration.Index].Value = value;
                    }
                }
            }

            public void NotifyChanged(TimeSpan value)
            {
                var handler = this.ValueChanged;

                if (handler != null)
                {
                    handler(this, new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedArgs(value));
                }
            }

            /// <summary>
            /// Only TimeSpan can be bound; any other type throws.
            /// </summary>
            void ch.AlraBex.Lantaria.Controls.Binding.IBindable.NotifyType(Type type)
            {
                if (typeof(TimeSpan) != type)
                {
                    throw new NotSupportedException();
                }
            }

            void ch.AlraBex.Lantaria.Controls.Binding.IBindable.OnUnbind()
            {
            }
        }
    }
}
