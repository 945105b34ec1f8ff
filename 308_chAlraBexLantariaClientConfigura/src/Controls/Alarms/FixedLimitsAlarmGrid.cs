using System;
using System.Globalization;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms
{
	public class FixedLimitsAlarmGrid : UserControl
	{
		private readonly DataGridView m_grid;

		private readonly DataGridViewTextBoxColumn m_colRegion;

		private readonly DataGridViewTextBoxColumn m_colLimit;

		private ILimitRegionContainer m_alarm;

		public ILimitRegionContainer Alarm
		{
			get
			{
				return m_alarm;
			}
			set
			{
				m_alarm = value;
				FillRows();
			}
		}

		public FixedLimitsAlarmGrid()
		{
			m_colRegion = new DataGridViewTextBoxColumn
			{
				Name = "Region",
				ReadOnly = true,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
			};
			m_colLimit = new DataGridViewTextBoxColumn
			{
				Name = "Limit",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
			};
			m_grid = new DataGridView
			{
				Dock = DockStyle.Fill,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false
			};
			m_grid.Columns.Add(m_colRegion);
			m_grid.Columns.Add(m_colLimit);
			m_grid.CellValidating += OnGridCellValidating;
			m_grid.CellEndEdit += OnGridCellEndEdit;
			Controls.Add(m_grid);
		}

		public void RegisterControls(ControlsManagement.IControlsManager controlsManager)
		{
			controlsManager.RegisterControl(m_grid);
		}

		private void FillRows()
		{
			m_grid.Rows.Clear();
			if (m_alarm == null)
			{
				return;
			}
			for (int i = m_alarm.Regions.Count - 1; i >= 0; i--)
			{
				int regionRow = m_grid.Rows.Add(m_alarm.Regions.GetSeverityName(m_alarm.Regions[i], true), string.Empty);
				m_grid.Rows[regionRow].Cells[m_colLimit.Index].ReadOnly = true;
				if (i > 0 && i - 1 < m_alarm.Limits.Count)
				{
					int limitRow = m_grid.Rows.Add(string.Empty, m_alarm.Limits[i - 1].ToString(CultureInfo.CurrentCulture));
					m_grid.Rows[limitRow].Tag = i - 1;
				}
			}
		}

		private void OnGridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex == m_colLimit.Index && m_grid.Rows[e.RowIndex].Tag is int && !float.TryParse(Convert.ToString(e.FormattedValue), NumberStyles.Float, CultureInfo.CurrentCulture, out _))
			{
				e.Cancel = true;
			}
		}

		private void OnGridCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (m_alarm == null || e.ColumnIndex != m_colLimit.Index || !(m_grid.Rows[e.RowIndex].Tag is int index))
			{
				return;
			}
			if (float.TryParse(Convert.ToString(m_grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out float limit))
			{
				m_alarm.Limits[index] = limit;
			}
			BeginInvoke(new Action(FillRows));
		}
	}
}
