/*
 * A user control that docks a grid with two time-span columns, During and LoggingRate, and starts
 * with two rows that users cannot add to or delete.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.DataGridView;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls;

public class PrePostLoggingBox : UserControl
{
	private IContainer components;
	private NDataGridView m_grid;
	private LantariaDataGridViewTimeSpanBoxColumn DuringColumn;
	private LantariaDataGridViewTimeSpanBoxColumn LoggingRateColumn;

	public PrePostLoggingBox()
	{
		InitializeComponent();
		// The two rows must be added after InitializeComponent, because m_grid does not exist
		// until then.
		m_grid.Rows.Add();
		m_grid.Rows.Add();
	}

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
		m_grid = new NDataGridView();
		DuringColumn = new LantariaDataGridViewTimeSpanBoxColumn();
		LoggingRateColumn = new LantariaDataGridViewTimeSpanBoxColumn();
		((ISupportInitialize)m_grid).BeginInit();
		SuspendLayout();
		m_grid.AllowUserToAddRows = false;
		m_grid.AllowUserToDeleteRows = false;
		m_grid.BackgroundColor = Color.FromArgb(225, 225, 225);
		m_grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		m_grid.Columns.AddRange(DuringColumn, LoggingRateColumn);
		m_grid.Dock = DockStyle.Fill;
		m_grid.GridColor = Color.FromArgb(180, 180, 180);
		m_grid.Location = new Point(0, 0);
		m_grid.Name = "m_grid";
		m_grid.Size = new Size(660, 376);
		m_grid.TabIndex = 0;
		DuringColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		DuringColumn.HeaderText = "During";
		DuringColumn.Name = "DuringColumn";
		DuringColumn.SortMode = DataGridViewColumnSortMode.Automatic;
		LoggingRateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		LoggingRateColumn.HeaderText = "LoggingRate";
		LoggingRateColumn.Name = "LoggingRateColumn";
		LoggingRateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(m_grid);
		Name = "PrePostLoggingBox";
		Size = new Size(660, 376);
		((ISupportInitialize)m_grid).EndInit();
		ResumeLayout(false);
	}
}
