/*
 * Two WinForms controls edit a TimeRangeCriterion that holds a live part and a historical part.
 * The inner control pairs a radio-style CheckEdit with each part's sub-control; checking one
 * enables that sub-control and disables the other. It copies the model into both sub-controls and
 * back, and re-raises their validity events under its own name. The dialog control wraps it with
 * OK and Cancel buttons, works on a clone made when the model is shown, and enables OK only while
 * the range is valid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Filters;

namespace ch.AlraBex.Lantaria.Client.Filters.Controls
{
    public class LiveandHistoricalTimeEventCriterionControl : UserControl
    {
        #region Private Variables

        #region private variable

        private IContainer components;
        private HistoricalTimeCriterionControl m_historicalTimeCriterionControl;
        private LiveEventTimeCriterionControl m_liveEventTimeCriterionControl;
        private CheckEdit m_optHistorical;
        private CheckEdit m_optLive;
        private TableLayoutPanel m_tblMain;

        #endregion

        #region protected variable

        #endregion

        #region public variable
        /// <summary>
        /// Both flags start true, but InitializeComponent sets the live sub-control's
        /// SupportHistoricalEvents to false, so the two agree only once the
        /// SupportsHistoricalEvents setter has run.
        /// </summary>
        private bool m_supportsHistoricalEvents = true;
        private bool m_supportsLiveEvents = true;
        #endregion

        #endregion

        #region Events
        #region public event
        /// <summary>
        /// Raised with this control as sender whenever either sub-control reports a change in range
        /// validity; Data carries the new validity.
        /// </summary>
        public event EventHandler<EventArgs<bool>> TimeRangeValidityChanged;
        #endregion
        #endregion

        #region Constructor


        public LiveandHistoricalTimeEventCriterionControl()
        {
            InitializeComponent();
            // Both sub-controls feed the same handler, so a listener cannot tell which one
            // changed.
            m_historicalTimeCriterionControl.TimeRangeValidityChanged += OnTimeRangeValidityChanged;
            m_liveEventTimeCriterionControl.TimeRangeValidityChanged += OnTimeRangeValidityChanged;
        }


        #endregion

        #region Public Properties
        public bool SupportsHistoricalEvents
        {
            get
            {
                return m_supportsHistoricalEvents;
            }
            // Besides the radio and the historical sub-control, this flag is also passed to the
            // live sub-control. The setter does not check which radio is checked.
            set
            {
                m_supportsHistoricalEvents = value;
                m_optHistorical.Enabled = m_supportsHistoricalEvents;
                m_historicalTimeCriterionControl.Enabled = m_supportsHistoricalEvents;
                m_liveEventTimeCriterionControl.SupportHistoricalEvents = m_supportsHistoricalEvents;
            }
        }

        public bool SupportsLiveEvents
        {
            get
            {
                return m_supportsLiveEvents;
            }
            set
            {
                m_supportsLiveEvents = value;

                m_optLive.Enabled = m_supportsLiveEvents;
                m_liveEventTimeCriterionControl.Enabled = m_supportsLiveEvents;
            }
        }
        #endregion

        #region public method
        /// <summary>
        /// The sub-controls are filled before the radio is set, so the enable handlers run on
        /// controls that already show the model. Any mode other than Historical selects Live.
        /// </summary>
        public void ShowModelInView(TimeRangeCriterion timeRangeCriterion)
        {
            m_liveEventTimeCriterionControl.ShowModelInView(timeRangeCriterion.LiveTimeRangeCriterion);

            m_historicalTimeCriterionControl.ShowModelInView(timeRangeCriterion.HistoricalTimeRangeCriterion);

            if (timeRangeCriterion.TimeRangeSelectionMode == TimeRangeSelectionMode.Historical)
            {
                m_optHistorical.Checked = true;
            }
            else
            {
                m_optLive.Checked = true;
            }
        }

        /// <summary>
        /// The live part is written first and the historical part second, so both sub-criteria are
        /// updated before the mode is chosen.
        /// </summary>
        public void ApplyViewToModel(TimeRangeCriterion timeRangeCriterion)
        {
            m_liveEventTimeCriterionControl.ApplyViewToModel(timeRangeCriterion.LiveTimeRangeCriterion);

            bool validHistoricalrange = m_historicalTimeCriterionControl.ApplyViewToModel(timeRangeCriterion.HistoricalTimeRangeCriterion);

            // If the historical control rejects its range, the method returns before the mode is
            // written, and TimeRangeSelectionMode keeps its earlier value. The live criterion has
            // already been updated by then.
            if (validHistoricalrange == false)
            {
                return;
            }

            if (m_optHistorical.Checked == true)
            {
                timeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Historical;
            }
            else
            {
                timeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Live;
            }
        }
        #endregion public method

        #region Event Handlers
        #region Event raising message

        /// <summary>
        /// Runs on every CheckedChanged of the live radio and leaves the live sub-control as the
        /// only enabled one; it does not read the new Checked value.
        /// </summary>
        private void OnLiveFilterSelected(object sender, EventArgs e)
        {
            m_historicalTimeCriterionControl.Enabled = false;
            m_liveEventTimeCriterionControl.Enabled = true;
        }

        #endregion

        private void OnHistoricalFilterSelected(object sender, EventArgs e)
        {
            m_liveEventTimeCriterionControl.Enabled = false;
            m_historicalTimeCriterionControl.Enabled = true;
        }

        /// <summary>
        /// The null check keeps the forward from throwing when nothing is subscribed; the same args
        /// object is passed on.
        /// </summary>
        private void OnTimeRangeValidityChanged(object source, EventArgs<bool> isTimeRangeValid)
        {
            if (TimeRangeValidityChanged != null)
            {
                TimeRangeValidityChanged(this, isTimeRangeValid);
            }
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table has two columns, a 20-pixel indent and the rest. It has five rows: the live
        /// radio spanning both columns, the live sub-control, the historical radio, the historical
        /// sub-control, and a filler row. Both radios share RadioGroupIndex 3, which makes them
        /// mutually exclusive.
        /// </summary>
        private void InitializeComponent()
        {
            m_tblMain = new TableLayoutPanel();
            m_optLive = new CheckEdit();
            m_historicalTimeCriterionControl = new HistoricalTimeCriterionControl();
            m_liveEventTimeCriterionControl = new LiveEventTimeCriterionControl();
            m_optHistorical = new CheckEdit();
            m_tblMain.SuspendLayout();
            ((ISupportInitialize)m_optLive.Properties).BeginInit();
            ((ISupportInitialize)m_optHistorical.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tblMain
            // 
            m_tblMain.ColumnCount = 2;
            m_tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tblMain.Controls.Add(m_optLive, 0, 0);
            m_tblMain.Controls.Add(m_historicalTimeCriterionControl, 1, 3);
            m_tblMain.Controls.Add(m_liveEventTimeCriterionControl, 1, 1);
            m_tblMain.Controls.Add(m_optHistorical, 0, 2);
            m_tblMain.Dock = DockStyle.Fill;
            m_tblMain.Location = new Point(0, 0);
            m_tblMain.Name = "";
            m_tblMain.RowCount = 5;
            m_tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            m_tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 82F));
            m_tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 233F));
            m_tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tblMain.Size = new Size(298, 368);
            m_tblMain.TabIndex = 5;
            // 
            // m_optLive
            // 
            m_tblMain.SetColumnSpan(m_optLive, 2);
            m_optLive.Location = new Point(3, 3);
            m_optLive.Name = "";
            m_optLive.Properties.Caption = "";
            m_optLive.Properties.CheckStyle = CheckStyles.Radio;
            m_optLive.Properties.RadioGroupIndex = 3;
            m_optLive.Size = new Size(75, 19);
            m_optLive.TabIndex = 0;
            m_optLive.TabStop = false;
            m_optLive.CheckedChanged += OnLiveFilterSelected;
            // 
            // m_historicalTimeCriterionControl
            // 
            m_historicalTimeCriterionControl.AutoSize = true;
            m_historicalTimeCriterionControl.BackColor = Color.FromArgb(235, 236, 239);
            m_historicalTimeCriterionControl.Dock = DockStyle.Fill;
            m_historicalTimeCriterionControl.Location = new Point(23, 135);
            m_historicalTimeCriterionControl.Name = "";
            m_historicalTimeCriterionControl.Size = new Size(272, 227);
            m_historicalTimeCriterionControl.TabIndex = 4;
            // 
            // m_liveEventTimeCriterionControl
            // 
            m_liveEventTimeCriterionControl.AutoSize = true;
            m_liveEventTimeCriterionControl.Dock = DockStyle.Fill;
            m_liveEventTimeCriterionControl.Location = new Point(23, 29);
            m_liveEventTimeCriterionControl.Name = "";
            m_liveEventTimeCriterionControl.Size = new Size(272, 76);
            m_liveEventTimeCriterionControl.SupportHistoricalEvents = false;
            m_liveEventTimeCriterionControl.TabIndex = 2;
            // 
            // m_optHistorical
            // 
            m_tblMain.SetColumnSpan(m_optHistorical, 2);
            m_optHistorical.Location = new Point(3, 111);
            m_optHistorical.Name = "";
            m_optHistorical.Properties.Caption = "";
            m_optHistorical.Properties.CheckStyle = CheckStyles.Radio;
            m_optHistorical.Properties.RadioGroupIndex = 3;
            m_optHistorical.Size = new Size(75, 19);
            m_optHistorical.TabIndex = 3;
            m_optHistorical.TabStop = false;
            m_optHistorical.CheckedChanged += OnHistoricalFilterSelected;
            // 
            // LiveandHistoricalTimeEventCriterionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = Color.FromArgb(235, 236, 239);
            Controls.Add(m_tblMain);
            Name = "";
            Size = new Size(298, 368);
            m_tblMain.ResumeLayout(false);
            m_tblMain.PerformLayout();
            ((ISupportInitialize)m_optLive.Properties).EndInit();
            ((ISupportInitialize)m_optHistorical.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }


    /// <summary>
    /// Time Range control with Live & Historical buttons.
    /// </summary>
    public class LiveandHistoricalTimeEventCriterionDialogControl : UserControl
    {
        #region Private Variables

        #region private variable
        /// <summary>
        /// A clone of the criterion last passed to ShowModelInView; OK writes the view into it and
        /// Cancel restores the view from it.
        /// </summary>
        private TimeRangeCriterion m_timeRangeCriterion;
        private IContainer components;
        private PanelControl m_pnlLiveandHistoricalTimeEventCriterionDialogControl;
        private LiveandHistoricalTimeEventCriterionControl m_timeRangeCriterionControl;
        private SimpleButton m_btnCancel;
        private SimpleButton m_btnOk;
        #endregion

        #region protected variable

        #endregion

        #region public variable
        #endregion

        #endregion


        #region Delegates Declaration

        /// <summary>
        /// OK click delegate for this control
        /// </summary>
        /// <param name="displayText"></param>
        public delegate void OnTimeRangeOkClick(string displayText);
        #endregion


        #region Events Declaration

        /// <summary>
        /// OK click event 
        /// </summary>
        public event OnTimeRangeOkClick EventOnTimeRangeOkClick;

        public event EventHandler EventOnTimeRangeCancelClick;

        #endregion


        #region Public Properties
        /// <summary>
        /// Returns the internal clone, so callers see the values written by OK rather than the
        /// object they passed in.
        /// </summary>
        public TimeRangeCriterion TimeRangeCriterion
        {
            get
            {
                return m_timeRangeCriterion;
            }
        }

        public bool SupportsHistoricalEvents
        {
            get
            {
                return m_timeRangeCriterionControl.SupportsHistoricalEvents;
            }
            set
            {
                m_timeRangeCriterionControl.SupportsHistoricalEvents = value;
            }
        }

        public bool SupportsLiveEvents
        {
            get
            {
                return m_timeRangeCriterionControl.SupportsLiveEvents;
            }
            set
            {
                m_timeRangeCriterionControl.SupportsLiveEvents = value;
            }
        }
        #endregion

        #region Constructors
        public LiveandHistoricalTimeEventCriterionDialogControl()
        {
            InitializeComponent();
        }
        #endregion

        #region public method
        /// <summary>
        /// The clone is taken before the view is filled. The validity handler is subscribed here
        /// and not in the constructor, so the OK button follows validity only after the first call.
        /// </summary>
        public void ShowModelInView(TimeRangeCriterion timeRangeCriterion)
        {
            m_timeRangeCriterion = timeRangeCriterion.Clone();
            m_timeRangeCriterionControl.TimeRangeValidityChanged += OnTimeRangeValidityChanged;
            m_timeRangeCriterionControl.ShowModelInView(timeRangeCriterion);
        }

        public void ApplyViewToModel(TimeRangeCriterion timeRangeCriterion)
        {
            m_timeRangeCriterionControl.ApplyViewToModel(timeRangeCriterion);
        }
        #endregion public method

        #region Event Handlers
        /// <summary>
        /// On Click Event for Ok Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkClick(object sender, EventArgs e)
        {
            // Writes into the stored clone and not into the caller's object.
            ApplyViewToModel(m_timeRangeCriterion);
            // The OK event is raised only when it has subscribers and the clone has non-null
            // DisplayedText.
            if (EventOnTimeRangeOkClick != null && m_timeRangeCriterion.DisplayedText != null)
            {
                //No action on view, pass delegate to the view container , raising view container event.
                EventOnTimeRangeOkClick(m_timeRangeCriterion.DisplayedText);
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // Shows the stored clone again, which drops unsaved edits; after an earlier OK this
            // clone already holds the applied values.
            ShowModelInView(m_timeRangeCriterion);
            if (EventOnTimeRangeCancelClick != null)
            {
                EventOnTimeRangeCancelClick(sender, e);
            }
        }

        private void OnTimeRangeValidityChanged(object source, EventArgs<bool> args)
        {
            // Enables OK only while the inner control reports a valid range.
            m_btnOk.InvokeIfRequired(() => m_btnOk.Enabled = args.Data);
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK and Cancel buttons sit at y=381, below the 375-pixel criterion control. Setting
        /// both Supports flags to true here runs the inner setters, which enable both radios and
        /// both sub-controls.
        /// </summary>
        private void InitializeComponent()
        {
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl = new PanelControl();
            m_btnCancel = new SimpleButton();
            m_btnOk = new SimpleButton();
            m_timeRangeCriterionControl = new LiveandHistoricalTimeEventCriterionControl();
            ((ISupportInitialize)m_pnlLiveandHistoricalTimeEventCriterionDialogControl).BeginInit();
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.SuspendLayout();
            SuspendLayout();
            // 
            // m_pnlLiveandHistoricalTimeEventCriterionDialogControl
            // 
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.BorderStyle = BorderStyles.NoBorder;
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.Controls.Add(m_btnCancel);
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.Controls.Add(m_btnOk);
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.Controls.Add(m_timeRangeCriterionControl);
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.Dock = DockStyle.Fill;
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.Location = new Point(0, 0);
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.Name = "";
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.Size = new Size(300, 414);
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.TabIndex = 0;
            // 
            // m_btnCancel
            // 
            m_btnCancel.Location = new Point(191, 381);
            m_btnCancel.Name = "";
            m_btnCancel.Size = new Size(73, 23);
            m_btnCancel.TabIndex = 4;
            m_btnCancel.Text = "";
            m_btnCancel.Click += OnCancelClick;
            // 
            // m_btnOk
            // 
            m_btnOk.Location = new Point(112, 381);
            m_btnOk.Name = "";
            m_btnOk.Size = new Size(73, 23);
            m_btnOk.TabIndex = 3;
            m_btnOk.Text = "";
            m_btnOk.Click += OnOkClick;
            // 
            // m_timeRangeCriterionControl
            // 
            m_timeRangeCriterionControl.AutoSize = true;
            m_timeRangeCriterionControl.BackColor = Color.FromArgb(235, 236, 239);
            m_timeRangeCriterionControl.Location = new Point(0, 0);
            m_timeRangeCriterionControl.Name = "";
            m_timeRangeCriterionControl.Size = new Size(299, 375);
            m_timeRangeCriterionControl.SupportsHistoricalEvents = true;
            m_timeRangeCriterionControl.SupportsLiveEvents = true;
            m_timeRangeCriterionControl.TabIndex = 0;
            // 
            // LiveandHistoricalTimeEventCriterionDialogControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = Color.FromArgb(235, 236, 239);
            Controls.Add(m_pnlLiveandHistoricalTimeEventCriterionDialogControl);
            Name = "";
            Size = new Size(300, 414);
            ((ISupportInitialize)m_pnlLiveandHistoricalTimeEventCriterionDialogControl).EndInit();
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.ResumeLayout(false);
            m_pnlLiveandHistoricalTimeEventCriterionDialogControl.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
