/*
 * Shows a read-only wizard step that lists named tasks in a grid, each with a status icon, plus
 * either a progress bar or a waiting bar below. Callers register tasks with AddTask and then move
 * them through states with SetTaskStatus; each change rebuilds the whole grid from m_tasksList and
 * scrolls to the in-progress row. While the pane is selected, a 250 ms timer steps that row's icon
 * through four rotations. Back, Next and Finish are always refused; Cancel is allowed only when
 * enabled, and a cancel goes through a dialog that may record a clean-up choice.
 */
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
    [Obsolete]
    public class WizardProgressPaneOld : WizardContentPaneBaseOld
    {
        /// <summary>
        /// Chooses which bar fills the progress panel; UpdateProgressMode shows one bar and hides
        /// the other.
        /// </summary>
        public enum ProgressDisplayMode
        {
            ProgressBar = 0,
            WaitingBar = 1
        }

        /// <summary>
        /// One grid row: Name is the lookup key for SetTaskStatus, and Description is the text
        /// shown in the grid.
        /// </summary>
        public class TaskInfo
        {
            public string     Name        { get; private set; }
            public string     Description { get; private set; }
            public OperationStatus Status      { get; set; }

            public TaskInfo(string name, string description)
            {
                Name        = name;
                Description = description;
                // Every task starts as Waiting, so it is drawn with the waiting icon until its
                // status is set.
                Status      = OperationStatus.Waiting;
            }
        }

        /// <summary>
        /// Grid rows are rebuilt from this list in the same order, so a list index is also a row
        /// index.
        /// </summary>
        private readonly List<TaskInfo>      m_tasksList;
        private          ProgressDisplayMode m_progressDisplayMode;

        /// <summary>
        /// Four copies of the in-progress icon turned by 0, 90, 180 and 270 degrees, shown in turn
        /// by the timer.
        /// </summary>
        private readonly Image[] m_rotateImages;
        private readonly Timer   m_updateImageTimer;
        private          int     m_rotateImageIndex;

        private          bool   m_allowCancel;
        /// <summary>
        /// Controls whether the cancel dialog offers the clean-up option.
        /// </summary>
        private readonly bool   m_cleanUpDisplay;
        private readonly string m_cancelMessage;
        /// <summary>
        /// Label text captured right after InitializeComponent, so SetTaskStatus always builds its
        /// title from this base and not from an earlier task name.
        /// </summary>
        private readonly string m_originalLblProgressTitle;

        // Use to control the state of the checkbox after the popup dialog is closed
        private bool   m_cleanUpState;

        private IContainer                components;
        private TableLayoutPanel          m_tblMain;
        private NDataGridView             m_gridTasks;
        private Label                     m_lblProgressTitle;
        private Panel                     m_pnProgress;
        private NProgressBar              m_pbProgress;
        private NWaitingBar               m_wbProgress;
        private DataGridViewImageColumn   StatusIcon;
        private DataGridViewTextBoxColumn TaskName;
        private DataGridViewTextBoxColumn Status;

        public bool CleanUp
        {
            get { return m_cleanUpState; }
        }

        /// <summary>
        /// Always false, so the wizard cannot be moved on from this pane.
        /// </summary>
        public override bool CanMoveForward { get { return false; } }

        public string ProgressBarTitle
        {
            get { return m_lblProgressTitle.Text; }
            set { m_lblProgressTitle.Text = value; }
        }

        public NProgressBarProperties ProgressBarProperties
        {
            get { return this.m_pbProgress.Properties; }
        }

        public ProgressDisplayMode ProgressDispalyMode
        {
            get { return m_progressDisplayMode; }
            set
            {
                m_progressDisplayMode = value;
                UpdateProgressMode();
            }
        }

        public WizardProgressPaneOld() : base(Winform.Properties.Resources.WizardProgressPane_ShortDescription, Winform.Properties.Resources.WizardProgressPane_LongDescription)
        {
            InitializeComponent();

            m_allowCancel = false;
            m_cleanUpDisplay = false;
            m_cleanUpState = false;
            // Captures the base title before anything changes it, so the default value here is
            // "Progress".
            m_originalLblProgressTitle = m_lblProgressTitle.Text;;

            m_tasksList = new List<TaskInfo>();

            //Set the default mode
            ProgressDispalyMode = ProgressDisplayMode.ProgressBar;

            m_rotateImages = new Image[4];
            m_rotateImages[0] = Winform.Properties.Resources.Status_InProgress;
            m_rotateImages[1] = Winform.Properties.Resources.Status_InProgress;
            m_rotateImages[2] = Winform.Properties.Resources.Status_InProgress;
            m_rotateImages[3] = Winform.Properties.Resources.Status_InProgress;
            m_rotateImages[1].RotateFlip(RotateFlipType.Rotate90FlipNone);
            m_rotateImages[2].RotateFlip(RotateFlipType.Rotate180FlipNone);
            m_rotateImages[3].RotateFlip(RotateFlipType.Rotate270FlipNone);

            // The tick handler sets the next rotation every 250 ms, so one full turn of the icon
            // takes one second.
            m_updateImageTimer = new Timer {Interval = 250};
            m_updateImageTimer.Tick += OnUpdateImageTimerTick;
        }

        /// <summary>
        /// Chains to the default constructor, which sets every default and builds the controls
        /// before these values replace them.
        /// </summary>
        public WizardProgressPaneOld(bool allowCancel, bool cleanUpDisplay) : this()
        {
            m_allowCancel    = allowCancel;
            m_cleanUpDisplay = cleanUpDisplay;
            m_cleanUpState   = false;
        }

        public WizardProgressPaneOld(bool allowCancel, bool cleanUpDisplay, string cancelMessage) : this()
        {
            m_allowCancel    = allowCancel;
            m_cleanUpDisplay = cleanUpDisplay;
            m_cleanUpState   = false;
            m_cancelMessage  = cancelMessage;
        }

        /// <summary>
        /// Shows a cancel dialog; a cancel message given to the constructor takes the place of the
        /// caller's message.
        /// </summary>
        public override DialogResult DisplayConfirmationMsgBox(string title, string message)
        {
            DxCancelProgressDialog dlg = new DxCancelProgressDialog
            {
      
                Text         = title,
                Message      = string.IsNullOrEmpty(m_cancelMessage) ? message : m_cancelMessage,
                CleanUpVisible = m_cleanUpDisplay
            };
            var retVal = dlg.ShowDialog();
            // The clean-up choice is saved only when the user answers Yes; any other answer keeps
            // the earlier CleanUp value.
            if (retVal == DialogResult.Yes) 
            {
                m_cleanUpState = dlg.CleanUp;
            }
            return retVal; 
        }


        /// <summary>
        /// The icon only spins while the pane is selected; SaveChanges stops the timer again.
        /// </summary>
        public override void OnSelected()
        {
            m_updateImageTimer.Start();
        }

        public override void SaveChanges()
        {
            m_updateImageTimer.Stop();
        }

        public override bool AllowBack()
        {
            return false;
        }

        public override bool AllowNext()
        {
            return false;
        }

        public override bool AllowFinish()
        {
            return false;
        }

        public override bool AllowCancel()
        {
            return m_allowCancel;
        }

        /// <summary>
        /// Lets a running job turn cancelling on or off after the pane has been built.
        /// </summary>
        public void AllowCancel(bool allowCancel)
        {
            m_allowCancel = allowCancel;
        }

        public void AddTask(string name, string description)
        {
            // Empty names and descriptions are refused, but duplicate names are not checked here,
            // even though SetTaskStatus needs each name to appear once.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(@"The task name must not be empty");
            }

            if (string.IsNullOrEmpty(description))
            {
                throw new ArgumentException(@"The task description must not be empty");
            }

            var taskInfos    = new TaskInfo(name, description);

            m_tasksList.Add(taskInfos);
            RefreshGrid();
        }

        public void StartWaitingBarAnimation()
        {
            // The waiting bar is only visible in WaitingBar mode, so calling this in ProgressBar
            // mode changes nothing on screen.
            this.InvokeIfRequired(() => m_wbProgress.BeginWait());
        }

        public void StopWaitingBarAnimation()
        {
            this.InvokeIfRequired(() => m_wbProgress.EndWait());
        }

        public void ClearTasks()
        {
            m_tasksList.Clear();
            RefreshGrid();
        }

        /// <summary>
        /// Sets a task's status, rebuilds the grid, then scrolls so the first in-progress row is
        /// visible and may add the task name to the bar title.
        /// </summary>
        public void SetTaskStatus(string name,
                                  OperationStatus  status,
                                  bool              updateBarTitle = false)
        {
            // Single throws if no task has this name or if more than one does.
            var task = m_tasksList.Single(task => task.Name == name);
            task.Status = status;
            RefreshGrid();

            Action action = delegate
            {
                int inprogressRowIndex = GetInProgressRowIndex();
                if(-1 != inprogressRowIndex)
                {
                    int displayRowCount = m_gridTasks.DisplayedRowCount(true);
                    // Scrolls only when the row lies below the visible rows. For example, with row
                    // 7 in progress and 5 rows displayed, the first shown row becomes 7 - 5 + 1 =
                    // 3, so rows 3 to 7 are visible and row 7 is at the bottom.
                    if(inprogressRowIndex >= displayRowCount)
                    {
                        m_gridTasks.FirstDisplayedScrollingRowIndex = inprogressRowIndex - displayRowCount + 1;
                    }
                }
                if (updateBarTitle)
                {
                    // For a task named "Copy" and a base title of "Progress", the title becomes
                    // "Progress :Copy".
                    this.ProgressBarTitle = m_originalLblProgressTitle + " :" + name;
                }
                    
            };

            this.InvokeIfRequired(action);
        }

        /// <summary>
        /// Clears and refills every row on each call, so the grid always matches m_tasksList.
        /// </summary>
        private void RefreshGrid()
        {
            Action refreshGridAction = delegate
            {
                // Restarts the spin at the unrotated icon, since the row was just redrawn with the
                // base in-progress image.
                m_rotateImageIndex = 0;
                m_gridTasks.Rows.Clear();
                for (int i = 0; i < m_tasksList.Count; ++i)
                {
                    int newId = m_gridTasks.Rows.Add();

                    switch (m_tasksList[i].Status)
                    {
                        case OperationStatus.Waiting:
                            m_gridTasks.Rows[newId].Cells[0].Value = Winform.Properties.Resources.Status_Waiting;
                            break;

                        case OperationStatus.InProgress:
                            m_gridTasks.Rows[newId].Cells[0].Value = Winform.Properties.Resources.Status_InProgress;
                            break;

                        case OperationStatus.Finished:
                            m_gridTasks.Rows[newId].Cells[0].Value = Winform.Properties.Resources.Status_Finished;
                            break;

                        case OperationStatus.Error:
                            m_gridTasks.Rows[newId].Cells[0].Value = Winform.Properties.Resources.Status_Error;
                            break;

                        default:
                            // Any status other than the four handled above stops the rebuild with
                            // an exception.
                            throw new Exception(@"Incorrect status provided");
                    }

                    // The description goes into the column headed "Task", and the status enum
                    // value goes into the "Status" column as text.
                    m_gridTasks.Rows[newId].Cells[1].Value = m_tasksList[i].Description;
                    m_gridTasks.Rows[newId].Cells[2].Value = m_tasksList[i].Status;
                }
            };

            this.InvokeIfRequired(refreshGridAction);
        }

        private void UpdateProgressMode()
        {
            Action updateProgressModeAction = delegate
            {
                switch (m_progressDisplayMode)
                {
                    case ProgressDisplayMode.ProgressBar:
                        // Only one bar is visible and docked to fill the panel at a time; the
                        // other is hidden and undocked.
                        m_wbProgress.Visible = false;
                        m_wbProgress.Dock    = DockStyle.None;
                        m_pbProgress.Dock    = DockStyle.Fill;
                        m_pbProgress.Visible = true;
                        break;

                    case ProgressDisplayMode.WaitingBar:
                        m_pbProgress.Dock    = DockStyle.None;
                        m_pbProgress.Visible = false;
                        m_wbProgress.Visible = true;
                        m_wbProgress.Dock    = DockStyle.Fill;
                        break;

                    default:
                        // A value outside the two defined modes throws.
                        throw new NotSupportedException(@"The selected progress bar mode is not supported");
                }
            };

            this.InvokeIfRequired(updateProgressModeAction);
        }

        private void OnUpdateImageTimerTick(object sender,
                                            EventArgs e)
        {
            // Only the first in-progress task spins; any later in-progress rows keep their static
            // icon.
            int inprogressRowId = GetInProgressRowIndex();
            if (-1 != inprogressRowId)
            {
                m_gridTasks.Rows[inprogressRowId].Cells[0].Value = m_rotateImages[m_rotateImageIndex];
                // Steps the index 0, 1, 2, 3 and back to 0.
                m_rotateImageIndex                               = m_rotateImageIndex < m_rotateImages.Length - 1 ? m_rotateImageIndex + 1 : 0;
            }
        }

        /// <summary>
        /// Returns the index of the first in-progress task, or -1 if there is none or if the grid
        /// has fewer rows than that index.
        /// </summary>
        private int GetInProgressRowIndex()
        {
            for (var i = 0; i < m_tasksList.Count; ++i)
            {
                if (m_tasksList[i].Status == OperationStatus.InProgress)
                {
                    if(i < m_gridTasks.Rows.Count)
                        return i;
                    else
                        return -1;
                }
            }

            return -1;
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
        /// Grid layout with one column and five rows: the task grid fills row 0, then a 10 px gap,
        /// the title label (15 px), the progress panel (20 px) and a last 10 px gap.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tblMain = new TableLayoutPanel();
            this.m_lblProgressTitle = new Label();
            this.m_gridTasks = new NDataGridView();
            this.StatusIcon = new DataGridViewImageColumn();
            this.TaskName = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewTextBoxColumn();
            this.m_pnProgress = new Panel();
            this.m_wbProgress = new NWaitingBar();
            this.m_pbProgress = new NProgressBar();
            this.m_tblMain.SuspendLayout();
            ((ISupportInitialize)(this.m_gridTasks)).BeginInit();
            this.m_pnProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tblMain
            // 
            this.m_tblMain.ColumnCount = 1;
            this.m_tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tblMain.Controls.Add(this.m_lblProgressTitle, 0, 2);
            this.m_tblMain.Controls.Add(this.m_gridTasks, 0, 0);
            this.m_tblMain.Controls.Add(this.m_pnProgress, 0, 3);
            this.m_tblMain.Dock = DockStyle.Fill;
            this.m_tblMain.Location = new Point(10, 10);
            this.m_tblMain.Name = "m_tblMain";
            this.m_tblMain.RowCount = 5;
            this.m_tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.m_tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            this.m_tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.m_tblMain.Size = new Size(522, 283);
            this.m_tblMain.TabIndex = 0;
            // 
            // m_lblProgressTitle
            // 
            this.m_lblProgressTitle.AutoSize = true;
            this.m_lblProgressTitle.Dock = DockStyle.Fill;
            this.m_lblProgressTitle.Location = new Point(3, 238);
            this.m_lblProgressTitle.Name = "m_lblProgressTitle";
            this.m_lblProgressTitle.Size = new Size(516, 15);
            this.m_lblProgressTitle.TabIndex = 4;
            this.m_lblProgressTitle.Text = "Progress";
            this.m_lblProgressTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_gridTasks
            // 
            this.m_gridTasks.AllowUserToAddRows = false;
            this.m_gridTasks.AllowUserToDeleteRows = false;
            this.m_gridTasks.BackgroundColor = Color.FromArgb(225, 225, 225);
            this.m_gridTasks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_gridTasks.Columns.AddRange(new DataGridViewColumn[] {
                this.StatusIcon,
                this.TaskName,
                this.Status});
            this.m_gridTasks.Dock = DockStyle.Fill;
            this.m_gridTasks.GridColor = Color.FromArgb(180, 180, 180);
            this.m_gridTasks.Location = new Point(3, 3);
            this.m_gridTasks.Name = "m_gridTasks";
            this.m_gridTasks.ReadOnly = true;
            this.m_gridTasks.RowHeadersVisible = false;
            this.m_gridTasks.Size = new Size(516, 222);
            this.m_gridTasks.TabIndex = 2;
            // 
            // StatusIcon
            // 
            this.StatusIcon.HeaderText = "";
            this.StatusIcon.Name = "StatusIcon";
            this.StatusIcon.ReadOnly = true;
            this.StatusIcon.Width = 30;
            // 
            // TaskName
            // 
            this.TaskName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.TaskName.HeaderText = "Task";
            this.TaskName.Name = "TaskName";
            this.TaskName.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // m_pnProgress
            // 
            this.m_pnProgress.Controls.Add(this.m_wbProgress);
            this.m_pnProgress.Controls.Add(this.m_pbProgress);
            this.m_pnProgress.Dock = DockStyle.Fill;
            this.m_pnProgress.Location = new Point(3, 256);
            this.m_pnProgress.Name = "m_pnProgress";
            this.m_pnProgress.Size = new Size(516, 14);
            this.m_pnProgress.TabIndex = 5;
            // 
            // m_wbProgress
            // 
            this.m_wbProgress.Location = new Point(277, 7);
            this.m_wbProgress.Name = "m_wbProgress";
            this.m_wbProgress.Size = new Size(160, 10);
            this.m_wbProgress.TabIndex = 7;
            // 
            // m_pbProgress
            // 
            this.m_pbProgress.Border.Style = BorderStyle3D.Flat;
            this.m_pbProgress.Location = new Point(-44, 0);
            this.m_pbProgress.Name = "m_pbProgress";
            this.m_pbProgress.Size = new Size(288, 14);
            this.m_pbProgress.TabIndex = 6;
            // 
            // WizardProgressPaneOld
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.m_tblMain);
            this.Name = "WizardProgressPaneOld";
            this.Padding = new Padding(10);
            this.m_tblMain.ResumeLayout(false);
            this.m_tblMain.PerformLayout();
            ((ISupportInitialize)(this.m_gridTasks)).EndInit();
            this.m_pnProgress.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
