/*
 * Tracks a list of named tasks in a read-only grid and enables OK once none of them is waiting or
 * running. AddTask appends a task in the Waiting state and redraws the grid. SetTaskStatus changes
 * one task's state, redraws the grid and recomputes the button. The grid is rebuilt in full from
 * m_tasksList each time, so list order is row order.
 */
using ch.AlraBex.Services.ResourceManager;
using ch.AlraBex.Lantaria.Winform.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
	public partial class TaskResultDialog : LantariaDialogFormBase
	{
		public class TaskInfo
		{
			public string Name { get; private set; }
			public string Description { get; private set; }
			public TaskStatus Status { get; set; }

			public TaskInfo(string name, string description)
			{
				Name = name;
				Description = description;
				Status = TaskStatus.Waiting;
			}
		}

		public enum TaskStatus
		{
			Waiting,
			InProgress,
			Finished,
			Error
		}

		private readonly List<TaskInfo> m_tasksList;

		public TaskResultDialog()
			: base()
		{
			this.InitializeComponent();
			m_tasksList = new List<TaskInfo>();
		}

		public void AddTask(string name, string description)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException(StringLiterals.Error_StringIsNullOrEmpty);
			}

			if (string.IsNullOrEmpty(description))
			{
				throw new ArgumentException(StringLiterals.Error_StringIsNullOrEmpty);
			}

			// Duplicate names are not rejected here, and a later SetTaskStatus for such a name
			// throws from Single. The OK button is not re-evaluated here, so it keeps its current
			// state.
			var task = new TaskInfo(name, description);
			m_tasksList.Add(task);

			RefreshGrid();
		}

		public void SetTaskStatus(string name, TaskStatus status)
		{
			// Single throws InvalidOperationException when no task, or more than one task, has
			// this exact case-sensitive name.
			var task = m_tasksList.Where(t => t.Name == name).Single();
			task.Status = status;

			RefreshGrid();
			RefreshButtonState();
		}

		private void RefreshGrid()
		{
			m_gridTasks.Rows.Clear();

			for (var i = 0; i < m_tasksList.Count; i++)
			{
				var rowIndex = m_gridTasks.Rows.Add();
				switch (m_tasksList[i].Status)
				{
					case TaskStatus.Waiting:
						m_gridTasks.Rows[rowIndex].Cells[0].Value = Winform.Properties.Resources.Status_Waiting;
						break;
					case TaskStatus.InProgress:
						m_gridTasks.Rows[rowIndex].Cells[0].Value = Winform.Properties.Resources.Status_InProgress;
						break;
					case TaskStatus.Finished:
						m_gridTasks.Rows[rowIndex].Cells[0].Value = Winform.Properties.Resources.Status_Finished;
						break;
					case TaskStatus.Error:
						m_gridTasks.Rows[rowIndex].Cells[0].Value = Winform.Properties.Resources.Status_Error;
						break;
					default:
						throw new Exception(StringLiterals.Error_UnknownType);
				}

				// The grid shows the description rather than the name, and the third column gets
				// the enum value itself.
				m_gridTasks.Rows[rowIndex].Cells[1].Value = m_tasksList[i].Description;
				m_gridTasks.Rows[rowIndex].Cells[2].Value = m_tasksList[i].Status;
			}
		}

		private void RefreshButtonState()
		{
			// Example: statuses Finished and Error give a count of 0, which enables OK; Finished
			// and InProgress give 1, which disables it.
			m_btnOK.Enabled = m_tasksList.Count(task => task.Status == TaskStatus.Waiting || task.Status == TaskStatus.InProgress) == 0;
		}
	}
}
