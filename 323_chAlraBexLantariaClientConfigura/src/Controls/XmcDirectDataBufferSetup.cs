/*
 * Shows a two-row grid for editing the data buffer length of a bound XmcDynamicProcessingBlock as
 * a time span and for showing the sample count that results. Row 0 holds the editable buffer time,
 * whose edits reach the block through a RowValueBindable, and its sample cell is the block's
 * sampling rate times that time. Row 1 is read-only and shows Maximum in its sample cell.
 * Bandwidth and SamplingMode are bound into private bindables whose incoming values only trigger a
 * recompute. A sample count appears only after Bind, and Unbind detaches from the block given to
 * the last Bind.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;

public partial class XmcDirectDataBufferSetup : UserControl
{
    #region Constructors

    public XmcDirectDataBufferSetup()
    {
        // The grid and its columns are created here, so InitializeGrid must follow, because it
        // indexes m_colTime, m_colSample and m_colDescription.
        InitializeComponent();

        InitializeGrid();

        // The bindables start with placeholder values. Values arriving from the bound block
        // replace them and raise SourceValueChanged, which refreshes the grid.
        m_bandwidth = new GenericBindableObject<float>(1.0f);
        m_bandwidth.SourceValueChanged += FrequencyInfoChanged;

        m_samplingMode = new GenericBindableObject<SamplingMode>(SamplingMode.LowPass);
        m_samplingMode.SourceValueChanged += FrequencyInfoChanged;

        m_dataBufferSize = new RowValueBindable(this, 0);
        // m_processingBlock is still null here, so UpdateSampleCount leaves row 0's sample cell
        // empty, and the cell style shows it as "-".
        UpdateMaximum();
        UpdateSampleCount();
    }

    #endregion

    #region Overriden Methods

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Public Properties

    [Browsable(true)]
    public string RowText
    {
        // Reads and writes the description cell of row 0 only; row 1's description is set to the
        // localized Maximum label in InitializeGrid.
        get => (string)m_dataGridView.Rows[0].Cells[m_colDescription.Index].Value;
        set => m_dataGridView.Rows[0].Cells[m_colDescription.Index].Value = value;
    }

    [Browsable(true)]
    [DefaultValue(10000.0)]
    public double Maximum
    {
        get => m_maximum;
        set
        {
            // Writing Maximum also copies it straight into row 1's sample cell, so the grid shows
            // it at once.
            m_maximum = value;
            UpdateMaximum();
        }
    }

    #endregion

    #region Public Methods

    public void Bind(XmcDynamicProcessingBlock processingBlock)
    {
        // The block is stored before binding, so any value pushed during Bind already finds it in
        // UpdateSampleCount. Unbind later relies on this stored reference.
        m_processingBlock = processingBlock;
        Binder.Bind(processingBlock, "Bandwidth", m_bandwidth);
        Binder.Bind(processingBlock, "SamplingMode", m_samplingMode);
        Binder.Bind(processingBlock, "DataBufferSize", m_dataBufferSize);
    }

    public void Unbind()
    {
        // Detaches from the block stored by the last Bind; m_processingBlock keeps that reference
        // afterwards.
        Binder.Unbind(m_processingBlock, "Bandwidth", m_bandwidth);
        Binder.Unbind(m_processingBlock, "SamplingMode", m_samplingMode);
        Binder.Unbind(m_processingBlock, "DataBufferSize", m_dataBufferSize);
    }

    #endregion

    #region Non-Public Methods

    /// <summary>
    /// Runs when the bound block pushes a new bandwidth or sampling mode, refreshing both sample
    /// cells.
    /// </summary>
    private void FrequencyInfoChanged(object o, EventArgs eventArgs)
    {
        UpdateMaximum();
        UpdateSampleCount();
    }

    /// <summary>
    /// The sample count is the block's sampling rate times the row 0 buffer time in seconds. For
    /// example, a rate of 1000 and a time of 00:00:03 gives 3000, shown as 3,000 through the N0
    /// format. Without a bound block the cell is left as it is.
    /// </summary>
    private void UpdateSampleCount()
    {
        if (m_processingBlock != null)
        {
            m_dataGridView.Rows[0].Cells[m_colSample.Index].Value = m_processingBlock
                .SamplingSettings.Rate * ((TimeSpan)m_dataGridView.Rows[0].Cells[m_colTime.Index].Value)
                .TotalSeconds;
        }
    }

    private void UpdateMaximum()
    {
        m_dataGridView.Rows[1].Cells[m_colSample.Index].Value = Maximum;
    }

    #endregion

    #region Non-Public Methods

    private void InitializeGrid()
    {
        // Exactly two rows are created: row 0 is the editable buffer and row 1 the read-only
        // maximum. Other methods index these rows directly.
        m_dataGridView.Rows.Add(2);
        m_dataGridView.Rows[1].ReadOnly = true;
        // Row 1 gets the localized Maximum label, and its time cell is set not to display a zero
        // value.
        m_dataGridView.Rows[1].Cells[m_colDescription.Index].Value =
            m_strings["Maximum"];
        ((ch.AlraBex.Lantaria.Controls.DataGridView.LantariaDataGridViewTimeSpanBoxCell)m_dataGridView.Rows[1].Cells[m_colTime.Index]).ShowZero =
            false;
        // Clears the initial selection so that no cell starts out as current.
        m_dataGridView.CurrentCell = null;
    }

    private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        // Only time-column changes in the two rows matter. A change in row 0 is reported to the
        // binder as the new buffer size, and either row recomputes row 0's sample count.
        if (e.ColumnIndex == m_colTime.Index &&
            (e.RowIndex == 0 ||
             e.RowIndex == 1))
        {
            if (e.RowIndex == 0)
            {
                // This also fires when the bound block sets the cell through IBindable.Value,
                // because CellValueChanged is raised for programmatic changes too. Such values are
                // therefore echoed back through ValueChanged.
                m_dataBufferSize.NotifyChanged((TimeSpan)m_dataGridView.Rows[0].Cells[m_colTime.Index].Value);
            }

            UpdateSampleCount();
        }
    }

    /// <summary>
    /// Exposes the time cell of one grid row as a bindable TimeSpan. Values from the block are
    /// written into the cell, and user edits are raised by OnCellValueChanged calling
    /// NotifyChanged.
    /// </summary>
    private class RowValueBindable : IBindable
    {
        private readonly XmcDirectDataBufferSetup m_parent;
        private readonly int m_rowIndex;

        public RowValueBindable(XmcDirectDataBufferSetup parent, int rowIndex)
        {
            m_parent = parent;
            m_rowIndex = rowIndex;
        }

        #region IBindable Members

        public event BindableValueChangedHandler ValueChanged;

        object IBindable.Value
        {
            set => m_parent.m_dataGridView.Rows[m_rowIndex].Cells[m_parent.m_colTime.Index].Value = value;
        }

        public void NotifyChanged(TimeSpan value)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new BindableValueChangedArgs(value));
            }
        }

        void IBindable.NotifyType(Type type)
        {
            // Binding this to any property whose type is not TimeSpan fails with
            // NotSupportedException.
            if (typeof(TimeSpan) != type)
            {
                throw new NotSupportedException();
            }
        }

        void IBindable.OnUnbind()
        {
        }

        #endregion
    }

    #region Data

    /// <summary>
    /// Holds a bound value of type T that flows in two directions. Setting Value from the bound
    /// source stores it and raises only SourceValueChanged, while the TypedValue setter raises
    /// ValueChanged toward the binder. A value arriving from the source is therefore not sent back
    /// to it.
    /// </summary>
    private class GenericBindableObject<T> : IBindable
    {
        private T m_value;

        public GenericBindableObject(T initialValue)
        {
            m_value = initialValue;
        }

        public T TypedValue
        {
            get => m_value;
            set
            {
                m_value = value;
                NotifyValueChanged();
            }
        }

        #region IBindable Members

        public event BindableValueChangedHandler ValueChanged;

        public object Value
        {
            set
            {
                m_value = (T)value;
                NotifySourceValueChanged();
            }
        }

        public event EventHandler SourceValueChanged;

        public void NotifyType(Type type)
        {
            // Rejects a binding to a property of any other type with NotSupportedException.
            if (typeof(T) != type)
            {
                throw new NotSupportedException();
            }
        }

        public void OnUnbind()
        {
        }

        #endregion

        private void NotifySourceValueChanged()
        {
            EventHandler eh = SourceValueChanged;
            eh?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new BindableValueChangedArgs(TypedValue));
            }
        }
    }

    #endregion

    #endregion

    #region Variables

    /// <summary>
    /// Null until Bind is called; UpdateSampleCount does nothing while it is null.
    /// </summary>
    private ch.AlraBex.Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock m_processingBlock;
    private readonly RowValueBindable m_dataBufferSize;
    private readonly GenericBindableObject<float> m_bandwidth;
    private readonly GenericBindableObject<SamplingMode> m_samplingMode;
    /// <summary>
    /// This is the value shown in row 1's sample cell, and it is written there whenever Maximum is
    /// set.
    /// </summary>
    private double m_maximum;
    private System.ComponentModel.IContainer components;
    private NDataGridView m_dataGridView;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private ch.AlraBex.Lantaria.Controls.StringList m_strings;
    private ch.AlraBex.Lantaria.Controls.DataGridView.LantariaDataGridViewTimeSpanBoxColumn lantariaDataGridViewTimeSpanBoxColumn1;
    private DataGridViewTextBoxColumn m_colDescription;
    private ch.AlraBex.Lantaria.Controls.DataGridView.LantariaDataGridViewTimeSpanBoxColumn m_colTime;
    private DataGridViewTextBoxColumn m_colSample;

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Builds the grid with the Description, time and Sample columns in that order. The sample
    /// column is read-only, formatted as N0, and shows "-" for empty cells.
    /// </summary>
    private void InitializeComponent()
    {
        ch.AlraBex.Lantaria.Controls.StringList.LocalizedString localizedString1 =
            new ch.AlraBex.Lantaria.Controls.StringList.LocalizedString();
        ch.AlraBex.Lantaria.Controls.StringList.LocalizedString localizedString2 =
            new ch.AlraBex.Lantaria.Controls.StringList.LocalizedString();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 =
            new System.Windows.Forms.DataGridViewCellStyle();
        this.m_dataGridView = new Nevron.UI.WinForm.Controls.NDataGridView();
        this.m_colTime = new ch.AlraBex.Lantaria.Controls.DataGridView.LantariaDataGridViewTimeSpanBoxColumn();
        this.lantariaDataGridViewTimeSpanBoxColumn1 = new ch.AlraBex.Lantaria.Controls.DataGridView.LantariaDataGridViewTimeSpanBoxColumn();
        this.m_strings = new ch.AlraBex.Lantaria.Controls.StringList();
        this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_colSample = new System.Windows.Forms.DataGridViewTextBoxColumn();
        ((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).BeginInit();
        this.SuspendLayout();
        //
        // m_dataGridView
        //
        this.m_dataGridView.AllowUserToAddRows = false;
        this.m_dataGridView.AllowUserToDeleteRows = false;
        this.m_dataGridView.AllowUserToResizeRows = false;
        this.m_dataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(225)),
            ((byte)(225)), ((byte)(225)));
        this.m_dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
        this.m_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dataGridView.Columns.AddRange(
        [
            this.m_colDescription,
            this.m_colTime,
            this.m_colSample
        ]);
        this.m_dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_dataGridView.GridColor = System.Drawing.Color.FromArgb(((byte)(180)),
            ((byte)(180)), ((byte)(180)));
        this.m_dataGridView.Location = new System.Drawing.Point(0, 0);
        this.m_dataGridView.MultiSelect = false;
        this.m_dataGridView.Name = "m_dataGridView";
        this.m_dataGridView.RowHeadersVisible = false;
        this.m_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.m_dataGridView.ShowCellToolTips = false;
        this.m_dataGridView.Size = new System.Drawing.Size(809, 366);
        this.m_dataGridView.TabIndex = 0;
        this.m_dataGridView.UseColumnContextMenu = false;
        this.m_dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged);
        //
        // m_colTime
        //
        this.m_colTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.m_colTime.FillWeight = 0.2F;
        this.m_colTime.HeaderText = "Column1";
        this.m_colTime.Name = "DataValue";
        this.m_colTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.m_colTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        this.m_colTime.UseDays = false;
        this.m_colTime.UseMilliseconds = false;
        //
        // lantariaDataGridViewTimeSpanBoxColumn1
        //
        this.lantariaDataGridViewTimeSpanBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.lantariaDataGridViewTimeSpanBoxColumn1.FillWeight = 0.2F;
        this.lantariaDataGridViewTimeSpanBoxColumn1.HeaderText = "Column1";
        this.lantariaDataGridViewTimeSpanBoxColumn1.Name = "Bandwidth";
        this.lantariaDataGridViewTimeSpanBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.lantariaDataGridViewTimeSpanBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        //
        // m_strings
        //
        localizedString1.Key = "Value";
        localizedString1.Value = "Value";
        localizedString2.Key = "Maximum";
        localizedString2.Value = "Maximum";
        this.m_strings.Strings = new StringList.LocalizedString[]
        {
            localizedString1,
            localizedString2
        };
        //
        // dataGridViewTextBoxColumn1
        //
        this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.dataGridViewTextBoxColumn1.FillWeight = 0.6F;
        this.dataGridViewTextBoxColumn1.HeaderText = "Description";
        this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
        this.dataGridViewTextBoxColumn1.ReadOnly = true;
        this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        //
        // dataGridViewTextBoxColumn2
        //
        this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.dataGridViewTextBoxColumn2.FillWeight = 0.2F;
        this.dataGridViewTextBoxColumn2.HeaderText = "Parameters";
        this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
        this.dataGridViewTextBoxColumn2.ReadOnly = true;
        this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        this.dataGridViewTextBoxColumn2.Width = 161;
        //
        // m_colDescription
        //
        this.m_colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.m_colDescription.FillWeight = 0.6F;
        this.m_colDescription.HeaderText = "Description";
        this.m_colDescription.Name = "Description";
        this.m_colDescription.ReadOnly = true;
        this.m_colDescription.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.m_colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        //
        // m_colSample
        //
        this.m_colSample.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        dataGridViewCellStyle1.Format = "N0";
        dataGridViewCellStyle1.NullValue = "-";
        this.m_colSample.DefaultCellStyle = dataGridViewCellStyle1;
        this.m_colSample.FillWeight = 0.2F;
        this.m_colSample.HeaderText = "[Sample]";
        this.m_colSample.Name = "Sample";
        this.m_colSample.ReadOnly = true;
        this.m_colSample.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.m_colSample.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        //
        // XmcDirectDataBufferSetup
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_dataGridView);
        this.Name = "XmcDirectDataBufferSetup";
        this.Size = new System.Drawing.Size(809, 366);
        ((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

}
