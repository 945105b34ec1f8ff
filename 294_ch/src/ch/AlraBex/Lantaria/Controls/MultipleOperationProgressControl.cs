/*
 * Shows a list of operations in a tree list, one node per operation with its text, localized
 * status and a status icon, and below it a detail label and a panel holding either a marquee
 * waiting bar or a progress bar. Assigning Operations subscribes to each item's
 * CurrentStatusChanged and rebuilds the nodes. Status events are marshalled to the UI thread,
 * where they refresh the matching node and stop the bars on an error or when the last operation
 * finishes. The nested OperationProperties is a facade that callers use to drive the label and
 * bars for the current operation.
 */
using System;
using static ch.AlraBex.Lantaria.WizardProgressPaneOld;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ch.AlraBex.Lantaria.Controls;

public class MultipleOperationProgressControl : XtraUserControl
{
    /// <summary>
    /// Wraps the detail label and both bars of the owning control. The constructor is internal, so
    /// the control creates the single instance it hands out.
    /// </summary>
    public class OperationProperties
    {
        private readonly MultipleOperationProgressControl m_control;

        /// <summary>
        /// The getter looks only at the waiting bar's visibility. The setter toggles both bars so
        /// that one of them is shown; any other enum value throws NotSupportedException.
        /// </summary>
        public ProgressDisplayMode Mode
        {
            get
            {
                if (!m_control.m_waitingBar.Visible)
                {
                    return ProgressDisplayMode.ProgressBar;
                }
                return ProgressDisplayMode.WaitingBar;
            }
            set
            {
                switch (value)
                {
                    case ProgressDisplayMode.ProgressBar:
                        m_control.m_waitingBar.Visible = false;
                        m_control.m_progressBar.Visible = true;
                        break;
                    case ProgressDisplayMode.WaitingBar:
                        m_control.m_waitingBar.Visible = true;
                        m_control.m_progressBar.Visible = false;
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        public string Text
        {
            get
            {
                return m_control.m_lblCurrentOperationDetail.Text;
            }
            set
            {
                m_control.m_lblCurrentOperationDetail.Text = value;
            }
        }

        /// <summary>
        /// Inverts the marquee's Stopped flag, so true means the marquee is animating.
        /// </summary>
        public bool IsWaiting
        {
            get
            {
                return !m_control.m_waitingBar.Properties.Stopped;
            }
            set
            {
                m_control.m_waitingBar.Properties.Stopped = !value;
            }
        }

        public int ProgressBarMinimum
        {
            get
            {
                return m_control.m_progressBar.Properties.Minimum;
            }
            set
            {
                m_control.m_progressBar.Properties.Minimum = value;
            }
        }

        public int ProgressBarMaximum
        {
            get
            {
                return m_control.m_progressBar.Properties.Maximum;
            }
            set
            {
                m_control.m_progressBar.Properties.Maximum = value;
            }
        }

        public int ProgressBarPosition
        {
            get
            {
                return m_control.m_progressBar.Position;
            }
            set
            {
                m_control.m_progressBar.Position = value;
            }
        }

        internal OperationProperties(MultipleOperationProgressControl control)
        {
            m_control = control;
        }

        /// <summary>
        /// Uses a two-step bar from 0 to 1, so it shows either empty (not finished) or full
        /// (finished). A null text becomes an empty label.
        /// </summary>
        public void SetStopped(string text, bool finished)
        {
            Text = text ?? string.Empty;
            Mode = ProgressDisplayMode.ProgressBar;
            ProgressBarMinimum = 0;
            ProgressBarMaximum = 1;
            ProgressBarPosition = finished ? 1 : 0;
        }

        /// <summary>
        /// Unlike SetStopped, this passes text through without null handling, then switches to the
        /// marquee and starts it.
        /// </summary>
        public void SetWaiting(string text)
        {
            Text = text;
            Mode = ProgressDisplayMode.WaitingBar;
            IsWaiting = true;
        }
    }

    /// <summary>
    /// Keeps the operations in display order; the last entry decides when the whole run counts as
    /// finished.
    /// </summary>
    private readonly List<OperationInfo> m_operationInfos = [];
    private readonly OperationProperties m_currentOperationProperties;

    private IContainer components;
    private TableLayoutPanel m_tlpMain;
    private TreeList m_list;
    private Panel m_pnlProgressWaiting;
    private MarqueeProgressBarControl m_waitingBar;
    private ProgressBarControl m_progressBar;
    private LabelControl m_lblCurrentOperationDetail;
    private TreeListColumn m_colStep;
    private TreeListColumn m_colStatus;
    private ImageCollection m_images;

    /// <summary>
    /// The getter returns a copy, so changing the array does not change the list. The setter
    /// unsubscribes the old items before clearing them, so replaced operations stop updating nodes;
    /// null just empties the list.
    /// </summary>
    public OperationInfo[] Operations
    {
        get
        {
            return m_operationInfos.ToArray();
        }
        set
        {
            m_operationInfos.ForEach((OperationInfo i) => i.CurrentStatusChanged -= OnOperationInfoChanged);
            m_operationInfos.Clear();
            if (value != null)
            {
                m_operationInfos.AddRange(value);
                m_operationInfos.ForEach((OperationInfo i) => i.CurrentStatusChanged += OnOperationInfoChanged);
            }
            UpdateList();
        }
    }

    public OperationProperties CurrentOperationProperties => m_currentOperationProperties;

    /// <summary>
    /// Starts in waiting-bar mode. The facade is created after InitializeComponent because it reads
    /// the bar fields.
    /// </summary>
    public MultipleOperationProgressControl()
    {
        InitializeComponent();
        m_progressBar.Visible = false;
        m_waitingBar.Visible = true;
        m_currentOperationProperties = new OperationProperties(this);
    }

    /// <summary>
    /// Each node's Tag is its OperationInfo, which is how OnOperationInfoChanged finds the node to
    /// refresh.
    /// </summary>
    private void UpdateList()
    {
        m_list.ClearNodes();
        foreach (OperationInfo item in m_operationInfos)
        {
            UpdateNode(m_list.AppendNode(item, null, item));
        }
    }

    /// <summary>
    /// The image index is the integer value of the status, so the status enum's order must match
    /// the order of the four images in m_images.
    /// </summary>
    private static void UpdateNode(TreeListNode currentNode)
    {
        OperationInfo operationInfo = (OperationInfo)currentNode.Tag;
        currentNode.SetValue(0, operationInfo.Text);
        currentNode.SetValue(1, operationInfo.CurrentStatus.ToLocalizedString());
        currentNode.ImageIndex = (int)operationInfo.CurrentStatus;
        currentNode.SelectImageIndex = (int)operationInfo.CurrentStatus;
    }

    /// <summary>
    /// Events may arrive on a worker thread, so the work is run through InvokeIfRequired. Senders
    /// that have no node are ignored. For example, with three operations, the second finishing only
    /// refreshes its node, while the third finishing stops the marquee and resets the progress bar
    /// to its minimum.
    /// </summary>
    private void OnOperationInfoChanged(object sender, EventArgs e)
    {
        this.InvokeIfRequired(delegate
        {
            TreeListNode treeListNode = m_list.Nodes.Cast<TreeListNode>().Where((TreeListNode n) => object.Equals(n.Tag, sender)).FirstOrDefault();
            if (treeListNode != null)
            {
                OperationInfo operationInfo = (OperationInfo)treeListNode.Tag;
                if (operationInfo.CurrentStatus == OperationStatus.Error || (operationInfo == m_operationInfos.Last() && operationInfo.CurrentStatus == OperationStatus.Finished))
                {
                    m_waitingBar.Properties.Stopped = true;
                    m_progressBar.Position = m_progressBar.Properties.Minimum;
                }
                UpdateNode(treeListNode);
            }
        });
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Row 0 (100%) holds the tree list, row 1 the label and row 2 the bar panel. Both bars fill
    /// the same panel, so only visibility decides which one shows.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MultipleOperationProgressControl));
        m_tlpMain = new TableLayoutPanel();
        m_list = new TreeList();
        m_colStep = new TreeListColumn();
        m_colStatus = new TreeListColumn();
        m_images = new ImageCollection(components);
        m_pnlProgressWaiting = new Panel();
        m_waitingBar = new MarqueeProgressBarControl();
        m_progressBar = new ProgressBarControl();
        m_lblCurrentOperationDetail = new LabelControl();
        m_tlpMain.SuspendLayout();
        ((ISupportInitialize)m_list).BeginInit();
        ((ISupportInitialize)m_images).BeginInit();
        m_pnlProgressWaiting.SuspendLayout();
        ((ISupportInitialize)m_waitingBar.Properties).BeginInit();
        ((ISupportInitialize)m_progressBar.Properties).BeginInit();
        SuspendLayout();

        m_tlpMain.ColumnCount = 1;
        m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        m_tlpMain.Controls.Add(m_list, 0, 0);
        m_tlpMain.Controls.Add(m_pnlProgressWaiting, 0, 2);
        m_tlpMain.Controls.Add(m_lblCurrentOperationDetail, 0, 1);
        m_tlpMain.Dock = DockStyle.Fill;
        m_tlpMain.Location = new Point(0, 0);
        m_tlpMain.Name = "";
        m_tlpMain.RowCount = 3;
        m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        m_tlpMain.RowStyles.Add(new RowStyle());
        m_tlpMain.RowStyles.Add(new RowStyle());
        m_tlpMain.Size = new Size(654, 388);
        m_tlpMain.TabIndex = 0;

        m_list.Columns.AddRange(new TreeListColumn[] { m_colStep, m_colStatus });
        m_list.Dock = DockStyle.Fill;
        m_list.Location = new Point(3, 3);
        m_list.Name = "";
        m_list.OptionsMenu.EnableColumnMenu = false;
        m_list.OptionsMenu.EnableFooterMenu = false;
        m_list.OptionsView.ShowIndicator = false;
        m_list.OptionsView.ShowRoot = false;
        m_list.SelectImageList = m_images;
        m_list.Size = new Size(648, 339);
        m_list.TabIndex = 0;

        m_colStep.Caption = "";
        m_colStep.FieldName = "";
        m_colStep.MinWidth = 33;
        m_colStep.Name = "";
        m_colStep.OptionsColumn.AllowEdit = false;
        m_colStep.OptionsColumn.AllowMove = false;
        m_colStep.OptionsColumn.AllowMoveToCustomizationForm = false;
        m_colStep.OptionsColumn.AllowSort = false;
        m_colStep.OptionsColumn.ReadOnly = true;
        m_colStep.OptionsColumn.ShowInCustomizationForm = false;
        m_colStep.Visible = true;
        m_colStep.VisibleIndex = 0;

        m_colStatus.Caption = "";
        m_colStatus.FieldName = "";
        m_colStatus.Name = "";
        m_colStatus.OptionsColumn.AllowEdit = false;
        m_colStatus.OptionsColumn.AllowMove = false;
        m_colStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
        m_colStatus.OptionsColumn.AllowSort = false;
        m_colStatus.OptionsColumn.ReadOnly = true;
        m_colStatus.OptionsColumn.ShowInCustomizationForm = false;
        m_colStatus.Visible = true;
        m_colStatus.VisibleIndex = 1;
        m_colStatus.Width = 25;

        m_images.ImageStream = (ImageCollectionStreamer)resources.GetObject("");
        m_images.Images.SetKeyName(0, "");
        m_images.Images.SetKeyName(1, "");
        m_images.Images.SetKeyName(2, "");
        m_images.Images.SetKeyName(3, "");

        m_pnlProgressWaiting.Controls.Add(m_waitingBar);
        m_pnlProgressWaiting.Controls.Add(m_progressBar);
        m_pnlProgressWaiting.Dock = DockStyle.Fill;
        m_pnlProgressWaiting.Location = new Point(3, 367);
        m_pnlProgressWaiting.Name = "";
        m_pnlProgressWaiting.Size = new Size(648, 18);
        m_pnlProgressWaiting.TabIndex = 1;

        m_waitingBar.Dock = DockStyle.Fill;
        m_waitingBar.EditValue = 0;
        m_waitingBar.Location = new Point(0, 0);
        m_waitingBar.Name = "";
        m_waitingBar.Size = new Size(648, 18);
        m_waitingBar.TabIndex = 1;

        m_progressBar.Dock = DockStyle.Fill;
        m_progressBar.Location = new Point(0, 0);
        m_progressBar.Name = "";
        m_progressBar.Size = new Size(648, 18);
        m_progressBar.TabIndex = 0;

        m_lblCurrentOperationDetail.Dock = DockStyle.Fill;
        m_lblCurrentOperationDetail.Location = new Point(3, 348);
        m_lblCurrentOperationDetail.Name = "";
        m_lblCurrentOperationDetail.Size = new Size(54, 13);
        m_lblCurrentOperationDetail.TabIndex = 2;
        m_lblCurrentOperationDetail.Text = "";

        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_tlpMain);
        Name = "";
        Size = new Size(654, 388);
        m_tlpMain.ResumeLayout(false);
        m_tlpMain.PerformLayout();
        ((ISupportInitialize)m_list).EndInit();
        ((ISupportInitialize)m_images).EndInit();
        m_pnlProgressWaiting.ResumeLayout(false);
        ((ISupportInitialize)m_waitingBar.Properties).EndInit();
        ((ISupportInitialize)m_progressBar.Properties).EndInit();
        ResumeLayout(false);
    }
}
