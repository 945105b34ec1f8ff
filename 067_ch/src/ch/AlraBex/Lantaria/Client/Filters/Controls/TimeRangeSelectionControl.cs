/*
 * A WinForms user control that shows one time range criterion as a check box above a drop-down
 * editor whose popup hosts a live/historical criterion dialog. The dialog's OK handler stores the
 * new display text, sets a flag and closes the popup; the CloseUp handler then writes that text as
 * the editor value and clears the flag, while Cancel only closes it. The editor's own text is
 * blanked and the Paint handler draws the stored text itself, resizing the editor and the control
 * to fit it. A context menu raises add and remove events with this control as sender.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Client.Filters.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Filters.Controls
{
    using Resources = ch.AlraBex.Lantaria.Client.Filters.Properties.Resources;
    public class TimeRangeSelectionControl : UserControl
    {
        #region events

        /// <summary>
        /// Raised by the context menu's add item, with this control as sender.
        /// </summary>
        public event OnAddNewClick OnTimeRangeAddNewClick;

        /// <summary>
        /// Raised by the context menu's remove item after this control has been disposed.
        /// </summary>
        public event OnRemoveTimerangeClick OnTimerangeRemoveClick;

        #endregion

        #region delegates

        /// <summary>
        /// Delegate for adding new time range dialog box (this object will define itself as sender)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OnAddNewClick(object sender, EventArgs e);

        /// <summary>
        /// Removal of this dialog box (this object will define itself as sender)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OnRemoveTimerangeClick(object sender, EventArgs e);

        #endregion

        #region fields
        /// <summary>
        /// Pixels added to the measured text height to get the popup editor's height.
        /// </summary>
        public const int TEXT_MARGIN = 7;
        /// <summary>
        /// Pixels added to the editor's height to get this control's height, leaving room for the
        /// check box placed above the editor.
        /// </summary>
        public const int HEIGHT_MARGIN = 26;
        /// <summary>
        /// Set by the dialog's OK handler and read and cleared by the CloseUp handler, so only an
        /// OK close replaces the editor value; Cancel clears it too.
        /// </summary>
        private bool m_isOkClick;
        /// <summary>
        /// Last text from InitializeDisplayText or the dialog's OK; it is measured for sizing,
        /// drawn in OnPaint and used as the editor value on an OK close.
        /// </summary>
        private string m_displayText;

        private IContainer components;
        private CheckEdit m_chkFilterType;
        private PopupContainerEdit m_popupTimeRangeContainer;
        private PopupContainerControl m_popupTimeRangeContainerControl;
        private LiveandHistoricalTimeEventCriterionDialogControl m_liveHistoricalTimeEventCriterionDialogControl;
        private ContextMenuStrip m_ctmnuTimeRange;
        private ToolStripMenuItem addNewTimeRangeToolStripMenuItem;
        private ToolStripSeparator removeTimeRangeToolStripMenuItem;
        private ToolStripMenuItem removeTimeRangeToolStripMenuItem1;

        #endregion

        #region properties

        public TimeRangeCriterion SelectedTimeRangeCriterion
        {
            get
            {
                // Reads the criterion straight from the hosted dialog, so it reflects whatever
                // that dialog currently holds.
                return m_liveHistoricalTimeEventCriterionDialogControl.TimeRangeCriterion;
            }
        }

        /// <summary>
        /// Invoked last in the OK handler, after the caption and check box have been updated.
        /// </summary>
        public System.Action OnOkCallback { get; set; }

        public bool SupportsHistoricalEvents
        {
            get { return m_liveHistoricalTimeEventCriterionDialogControl.SupportsHistoricalEvents; }
            set { m_liveHistoricalTimeEventCriterionDialogControl.SupportsHistoricalEvents = value; }
        }

        public bool SupportsLiveEvents
        {
            get { return m_liveHistoricalTimeEventCriterionDialogControl.SupportsLiveEvents; }
            set { m_liveHistoricalTimeEventCriterionDialogControl.SupportsLiveEvents = value; }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the TimeRangeSelectionControl class.
        /// </summary>
        public TimeRangeSelectionControl()
        {
            InitializeComponent();
            var guid = Guid.NewGuid();
        }
        #endregion

        #region public citeria methods
        /// <summary>
        /// Shows the time range criteria in the view
        /// </summary>
        /// <param name="timeRangeCriterion"></param>
        public void ShowModelInView(TimeRangeCriterion timeRangeCriterion)
        {
            if (timeRangeCriterion != null)
            {
                m_chkFilterType.Checked = timeRangeCriterion.Enabled;
                m_liveHistoricalTimeEventCriterionDialogControl.ShowModelInView(timeRangeCriterion);
            }
        }

        /// <summary>
        /// Initializes the display text of the popup combo box with the time range criterion
        /// as displayed text.
        /// </summary>
        public void InitializeDisplayText(TimeRangeCriterion timeRangeCriterion)
        {
            // No null check here, unlike ShowModelInView: a null criterion throws at this line.
            m_popupTimeRangeContainer.Text = timeRangeCriterion.DisplayedText;
            m_displayText = timeRangeCriterion.DisplayedText;
            // Live and LiveandHistorical both get the live-data caption; every other mode gets the
            // historic-data caption.
            if (timeRangeCriterion.TimeRangeSelectionMode == TimeRangeSelectionMode.Live ||
                timeRangeCriterion.TimeRangeSelectionMode == TimeRangeSelectionMode.LiveandHistorical)
            {
                m_chkFilterType.Text = Resources.TimeCriterionControlTitle_LiveData;
            }
            else
            {
                m_chkFilterType.Text = Resources.TimeCriterionControlTitle_HistoricData;
            }

            m_chkFilterType.Checked = timeRangeCriterion.Enabled;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Gets the text height for the display text string with the Font of the popup object
        /// </summary>
        /// <returns></returns>
        public int GetTextHeight()
        {
            using (Graphics g = m_popupTimeRangeContainer.CreateGraphics())
            {
                var size = g.MeasureString(m_displayText, m_popupTimeRangeContainer.Font);
                // MeasureString returns a float height, which is rounded to whole pixels here.
                return (int)Math.Round(size.Height);
            }
        }

        /// <summary>
        /// Callback for remove user control or discard click (basically will remove this dialog box)
        /// </summary>
        private void OnRemoveTimeRangeControlClick(object sender, EventArgs e)
        {
            // The control is disposed before subscribers run, so handlers must not use its state.
            // The sender passed on is this control.
            Dispose();
            if (OnTimerangeRemoveClick != null)
            {
                OnTimerangeRemoveClick(this, e);
            }
        }

        /// <summary>
        /// Callback for add new time range click
        /// </summary>
        private void OnNewTimeRangeControlClick(object sender, EventArgs e)
        {
            if (OnTimeRangeAddNewClick != null)
            {
                OnTimeRangeAddNewClick(this, e);
            }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Callback on timer range container close up
        /// </summary>
        private void OnTimeRangeContainerCloseUp(object sender, CloseUpEventArgs e)
        {
            // On Cancel the flag is false, so e.Value is left as it was and the previous text
            // stays.
            if (m_isOkClick)
            {
                e.Value = m_displayText;
                m_isOkClick = false;
            }
        }

        /// <summary>
        /// callback on live/historical dialog OK button click
        /// </summary>
        /// <param name="displayText">string with which the combo box should be updated</param>
        private void OnLiveHistoricalDialogOkClick(string displayText)
        {
            // Flag and text are set before closing the popup so the CloseUp handler sees them when
            // the popup closes.
            m_isOkClick = true;
            m_displayText = displayText;
            m_popupTimeRangeContainer.ClosePopup();

            // The mode is read from the dialog's criterion after OK, using the same caption rule
            // as InitializeDisplayText.
            TimeRangeCriterion timeRange = m_liveHistoricalTimeEventCriterionDialogControl.TimeRangeCriterion;
            if (timeRange.TimeRangeSelectionMode == TimeRangeSelectionMode.LiveandHistorical ||
                timeRange.TimeRangeSelectionMode == TimeRangeSelectionMode.Live)
            {
                m_chkFilterType.Text = Resources.TimeCriterionControlTitle_LiveData;
            }
            else
            {
                m_chkFilterType.Text = Resources.TimeCriterionControlTitle_HistoricData;
            }

            // Confirming a range always enables the filter, whatever the criterion's Enabled
            // value.
            m_chkFilterType.Checked = true;
            if (OnOkCallback != null)
            {
                OnOkCallback();
            }
        }


        /// <summary>
        /// callback on live/historical dialog cancel button click
        /// </summary>
        private void OnLiveHistoricalDialogCancelClick(object sender, EventArgs e)
        {
            m_isOkClick = false;
            m_popupTimeRangeContainer.ClosePopup();
        }

        /// <summary>
        /// callback for popup box custom display text
        /// </summary>
        private void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Blanks the editor's own text so only the text drawn in OnPaint appears, with no
            // second copy behind it.
            e.DisplayText = "";
        }

        /// <summary>
        /// Callback to set the height of the popup on both the popup editor and the user control
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            // Example: a measured text height of 13 gives an editor of 13 + 7 = 20 pixels and a
            // control of 20 + 26 = 46 pixels.
            m_popupTimeRangeContainer.Height = GetTextHeight() + TEXT_MARGIN;
            this.Height = m_popupTimeRangeContainer.Height + HEIGHT_MARGIN;
            using (DevExpress.XtraEditors.ViewInfo.BaseControlViewInfo vi = m_popupTimeRangeContainer.GetViewInfo())
            {
                // A null display text becomes an empty string before drawing.
                var text = !string.IsNullOrEmpty(m_displayText) ? m_displayText : "";
                // The text is drawn inside the editor's content rectangle using this control's
                // font and colour, vertically centred.
                TextRenderer.DrawText(e.Graphics, text, Font, vi.ContentRect, ForeColor, TextFormatFlags.VerticalCenter);
            }
        }

        #endregion

        #region component designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The container holds the context menu, which was created with it in
                // InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The popup does not close on lost focus or outer clicks and has no close button; the
        /// dialog's OK and Cancel handlers call ClosePopup.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            m_chkFilterType = new CheckEdit();
            m_popupTimeRangeContainer = new PopupContainerEdit();
            m_popupTimeRangeContainerControl = new PopupContainerControl();
            m_liveHistoricalTimeEventCriterionDialogControl = new LiveandHistoricalTimeEventCriterionDialogControl();
            m_ctmnuTimeRange = new ContextMenuStrip(components);
            addNewTimeRangeToolStripMenuItem = new ToolStripMenuItem();
            removeTimeRangeToolStripMenuItem = new ToolStripSeparator();
            removeTimeRangeToolStripMenuItem1 = new ToolStripMenuItem();
            ((ISupportInitialize)m_chkFilterType.Properties).BeginInit();
            ((ISupportInitialize)m_popupTimeRangeContainer.Properties).BeginInit();
            ((ISupportInitialize)m_popupTimeRangeContainerControl).BeginInit();
            m_popupTimeRangeContainerControl.SuspendLayout();
            m_ctmnuTimeRange.SuspendLayout();
            SuspendLayout();
            // 
            // m_chkFilterType
            // 
            m_chkFilterType.EditValue = true;
            m_chkFilterType.Location = new Point(3, 3);
            m_chkFilterType.Name = "m_chkFilterType";
            m_chkFilterType.Properties.Caption = "";
            m_chkFilterType.Size = new Size(174, 19);
            m_chkFilterType.TabIndex = 0;
            // 
            // m_popupTimeRangeContainer
            // 
            m_popupTimeRangeContainer.Location = new Point(3, 22);
            m_popupTimeRangeContainer.Name = "m_popupTimeRangeContainer";
            m_popupTimeRangeContainer.Properties.Appearance.Options.UseTextOptions = true;
            m_popupTimeRangeContainer.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            m_popupTimeRangeContainer.Properties.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
            m_popupTimeRangeContainer.Properties.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            m_popupTimeRangeContainer.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            m_popupTimeRangeContainer.Properties.AutoHeight = false;
            m_popupTimeRangeContainer.Properties.BorderStyle = BorderStyles.Style3D;
            m_popupTimeRangeContainer.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_popupTimeRangeContainer.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            m_popupTimeRangeContainer.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            m_popupTimeRangeContainer.Properties.PopupControl = m_popupTimeRangeContainerControl;
            m_popupTimeRangeContainer.Properties.PopupSizeable = false;
            m_popupTimeRangeContainer.Properties.CloseOnLostFocus = false;
            m_popupTimeRangeContainer.Properties.CloseOnOuterMouseClick = false;
            m_popupTimeRangeContainer.Properties.ShowPopupCloseButton = false;
            m_popupTimeRangeContainer.Properties.ShowPopupShadow = false;
            m_popupTimeRangeContainer.RightToLeft = RightToLeft.No;
            m_popupTimeRangeContainer.Size = new Size(250, 22);
            m_popupTimeRangeContainer.TabIndex = 0;
            m_popupTimeRangeContainer.Paint += new PaintEventHandler(OnPaint);
            m_popupTimeRangeContainer.CloseUp += new CloseUpEventHandler(OnTimeRangeContainerCloseUp);
            m_popupTimeRangeContainer.CustomDisplayText += new CustomDisplayTextEventHandler(OnCustomDisplayText);
            // 
            // m_popupTimeRangeContainerControl
            // 
            m_popupTimeRangeContainerControl.AutoSize = true;
            m_popupTimeRangeContainerControl.Controls.Add(m_liveHistoricalTimeEventCriterionDialogControl);
            m_popupTimeRangeContainerControl.Location = new Point(3, 44);
            m_popupTimeRangeContainerControl.Name = "m_popupTimeRangeContainerControl";
            m_popupTimeRangeContainerControl.Size = new Size(296, 414);
            m_popupTimeRangeContainerControl.TabIndex = 1;
            // 
            // m_liveHistoricalTimeEventCriterionDialogControl
            // 
            m_liveHistoricalTimeEventCriterionDialogControl.AutoScroll = true;
            m_liveHistoricalTimeEventCriterionDialogControl.AutoSize = true;
            m_liveHistoricalTimeEventCriterionDialogControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_liveHistoricalTimeEventCriterionDialogControl.BackColor = Color.FromArgb(235, 236, 239);
            m_liveHistoricalTimeEventCriterionDialogControl.Dock = DockStyle.Fill;
            m_liveHistoricalTimeEventCriterionDialogControl.Location = new Point(0, 0);
            m_liveHistoricalTimeEventCriterionDialogControl.Name = "m_liveHistoricalTimeEventCriterionDialogControl";
            m_liveHistoricalTimeEventCriterionDialogControl.Size = new Size(296, 414);
            m_liveHistoricalTimeEventCriterionDialogControl.TabIndex = 0;
            m_liveHistoricalTimeEventCriterionDialogControl.EventOnTimeRangeOkClick += new LiveandHistoricalTimeEventCriterionDialogControl.OnTimeRangeOkClick(OnLiveHistoricalDialogOkClick);
            m_liveHistoricalTimeEventCriterionDialogControl.EventOnTimeRangeCancelClick += new EventHandler(OnLiveHistoricalDialogCancelClick);
            // 
            // m_ctmnuTimeRange
            // 
            m_ctmnuTimeRange.Items.AddRange(new ToolStripItem[] { addNewTimeRangeToolStripMenuItem, removeTimeRangeToolStripMenuItem, removeTimeRangeToolStripMenuItem1 });
            m_ctmnuTimeRange.Name = "m_ctmnuTimeRange";
            m_ctmnuTimeRange.Size = new Size(190, 54);
            // 
            // addNewTimeRangeToolStripMenuItem
            // 
            addNewTimeRangeToolStripMenuItem.Name = "addNewTimeRangeToolStripMenuItem";
            addNewTimeRangeToolStripMenuItem.Size = new Size(189, 22);
            addNewTimeRangeToolStripMenuItem.Text = "";
            addNewTimeRangeToolStripMenuItem.Click += new EventHandler(OnNewTimeRangeControlClick);
            // 
            // removeTimeRangeToolStripMenuItem
            // 
            removeTimeRangeToolStripMenuItem.Name = "removeTimeRangeToolStripMenuItem";
            removeTimeRangeToolStripMenuItem.Size = new Size(186, 6);
            // 
            // removeTimeRangeToolStripMenuItem1
            // 
            removeTimeRangeToolStripMenuItem1.Name = "removeTimeRangeToolStripMenuItem1";
            removeTimeRangeToolStripMenuItem1.Size = new Size(189, 22);
            removeTimeRangeToolStripMenuItem1.Text = "";
            removeTimeRangeToolStripMenuItem1.Click += new EventHandler(OnRemoveTimeRangeControlClick);
            // 
            // TimeRangeSelectionControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ContextMenuStrip = m_ctmnuTimeRange;
            Controls.Add(m_popupTimeRangeContainer);
            Controls.Add(m_popupTimeRangeContainerControl);
            Controls.Add(m_chkFilterType);
            Name = "TimeRangeSelectionControl";
            Size = new Size(257, 44);
            ((ISupportInitialize)m_chkFilterType.Properties).EndInit();
            ((ISupportInitialize)m_popupTimeRangeContainer.Properties).EndInit();
            ((ISupportInitialize)m_popupTimeRangeContainerControl).EndInit();
            m_popupTimeRangeContainerControl.ResumeLayout(false);
            m_popupTimeRangeContainerControl.PerformLayout();
            m_ctmnuTimeRange.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
