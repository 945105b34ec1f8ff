/*
 * Lets a user set the minimum and maximum of a time axis, each side as a date editor plus a time
 * editor with a Manual/Auto radio pair, and a clickable link picture that couples the two sides'
 * scale modes. Choosing Manual on a side enables that side's editors. Values are built from the
 * date and time editors and converted to universal time through TimestampTimeZoneReferenceManager
 * on read, and converted back through it on write. A host calls CheckErrors to set error texts and
 * widths on the editors, and then SetFocusToFirstFieldWithError, which reads the texts CheckErrors
 * left on the controls. Changes are reported through five EventHandler events.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.XtraEditors;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable" )]
    public class PlotPropertiesTimeAxisRangePane : DevExpress.XtraEditors.XtraUserControl
    {
        #region fields

        /// <summary>
        /// Error texts computed by CheckErrors for each of the four editors; an empty string means
        /// that editor has no error.
        /// </summary>
        private string m_dateEditMinErrorText;
        private string m_dateEditMaxErrorText;
        private string m_timeEditMaxErrorText;
        private string m_timeEditMinErrorText;

        #endregion

        #region construction and initialization

        /// <summary />
        public PlotPropertiesTimeAxisRangePane()
        {
            // InitializeComponent creates every control, so it must run before anything below
            // touches them. With no Manual radio checked at that point, UpdateControlStates leaves
            // all four editors disabled.
            InitializeComponent();
            UpdateControlStates();
            m_timeEditMax.SetTimeFormat();
            m_timeEditMin.SetTimeFormat();
        }

        #endregion

        #region public methods

        /// <summary>
        /// This method checks the range values of the settings pane and sets the error texts
        /// of the edit fields.
        /// </summary>
        /// <returns>True if at least one field has an error; false if the settings are correct.</returns>
        internal bool CheckErrors()
        {
            // The width is the editor's own error icon width when an icon is set; when none is
            // set, it is the default icon width plus 5. This is the amount SetSize adds or
            // removes.
            int errorIconWitdh = m_dateEditMin.ErrorIcon?.Width ?? DevExpress.XtraEditors.BaseEdit.DefaultErrorIcon.Width + 5;
            // The minimum date gets an error when it lies before 1900-01-01 UTC. Otherwise it gets
            // one when both sides are manual, min >= max, and min's date is later than max's date.
            // For example, min 2020-05-04 08:00 against max 2020-05-03 09:00 is flagged on both
            // date editors.
            m_dateEditMinErrorText = m_dateEditMin.Enabled && MinValue < m_dateTimeMinValue ? Resources.PlotPropertiesGeneralPane_Error_InvalidMinTimeValue
                                                                               : (m_dateEditMin.Enabled && m_dateEditMax.Enabled && this.MinValue >= this.MaxValue && this.MinValue.Date > this.MaxValue.Date) ? Resources.PlotPropertiesGeneralPane_Error_MinValueBiggerThanMaxValue
                                                                                                                                                                                                                                                                                : string.Empty;
            m_dateEditMaxErrorText = m_dateEditMax.Enabled && MaxValue > m_dateTimeMaxValue ? Resources.PlotPropertiesGeneralPane_Error_InvalidMaxTimeValue
                                                                                            : (m_dateEditMin.Enabled && m_dateEditMax.Enabled && this.MinValue >= this.MaxValue && this.MinValue.Date > this.MaxValue.Date) ? Resources.PlotPropertiesGeneralPane_Error_MaxValueSmallerThanMinValue
                                                                                                                                                                                                                                                                    : string.Empty;

            // SetSize must run before ErrorText is assigned, because it compares the control's
            // current text with the new one to decide whether to widen or shrink the editor.
            SetSize(errorIconWitdh, m_dateEditMin, m_dateEditMinErrorText);
            SetSize(errorIconWitdh, m_dateEditMax, m_dateEditMaxErrorText);
            m_dateEditMin.ErrorText = m_dateEditMinErrorText;
            m_dateEditMax.ErrorText = m_dateEditMaxErrorText;

            errorIconWitdh = m_timeEditMin.ErrorIcon?.Width ?? DevExpress.XtraEditors.BaseEdit.DefaultErrorIcon.Width + 5;
            // This check covers ordering errors that fall inside a single day: min >= max together
            // with min.Date <= max.Date can only hold when both dates are equal. For example, min
            // 2020-05-03 10:00 against max 2020-05-03 09:00 flags both time editors but neither
            // date editor. Equal values also count as an error because of >=.
            m_timeEditMinErrorText = m_timeEditMin.Enabled && m_timeEditMax.Enabled && this.MinValue >= this.MaxValue && this.MinValue.Date <= this.MaxValue.Date ? Resources.PlotPropertiesGeneralPane_Error_MinValueBiggerThanMaxValue
                                                                                                                                                                        : string.Empty;
            m_timeEditMaxErrorText = m_timeEditMin.Enabled && m_timeEditMax.Enabled && this.MinValue >= this.MaxValue && this.MinValue.Date <= this.MaxValue.Date ? Resources.PlotPropertiesGeneralPane_Error_MaxValueSmallerThanMinValue
                                                                                                                                                                    : string.Empty;
            SetSize(errorIconWitdh, m_timeEditMin, m_timeEditMinErrorText);
            SetSize(errorIconWitdh, m_timeEditMax, m_timeEditMaxErrorText);
            m_timeEditMin.ErrorText = m_timeEditMinErrorText;
            m_timeEditMax.ErrorText = m_timeEditMaxErrorText;

            // The result is read back from the controls rather than from the cached fields. The
            // two are the same after the assignments above.
            return ((!string.IsNullOrEmpty(m_dateEditMin.ErrorText)) ||
                    (!string.IsNullOrEmpty(m_dateEditMax.ErrorText)) ||
                    (!string.IsNullOrEmpty(m_timeEditMin.ErrorText)) ||
                    (!string.IsNullOrEmpty(m_timeEditMax.ErrorText)));
        }

        /// <summary>
        /// This method sets the focus to the first field with an error and should called after CheckErrors.
        /// </summary>
        internal void SetFocusToFirstFieldWithError()
        {
            // Fields are checked in a fixed order: minimum date, maximum date, minimum time,
            // maximum time. Only the first one with an error gets focus. If no field has an error
            // text, nothing happens.
            if (!string.IsNullOrEmpty(m_dateEditMin.ErrorText))
            {
                m_dateEditMin.Focus();
                return;
            }
            if (!string.IsNullOrEmpty(m_dateEditMax.ErrorText))
            {
                m_dateEditMax.Focus();
                return;
            }
            if (!string.IsNullOrEmpty(m_timeEditMin.ErrorText))
            {
                m_timeEditMin.Focus();
                return;
            }
            if (!string.IsNullOrEmpty(m_timeEditMax.ErrorText))
            {
                m_timeEditMax.Focus();
                return;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// The editor's width changes only when its error state changes, either from empty to
        /// non-empty or back. Repeated calls with the same text, or a switch from one error text to
        /// another, leave the width as it is.
        /// </summary>
        private void SetSize(int errorIconWitdh, DevExpress.XtraEditors.BaseEdit editControl, string newErrorText)
        {
            if (editControl.ErrorText != newErrorText)
            {
                if (string.IsNullOrEmpty(newErrorText))
                {
                    editControl.Width -= errorIconWitdh; //will be resized back to original size, because error text is now empty
                }
                else
                {
                    editControl.Width += errorIconWitdh;
                }
            }
        }

        /// <summary>
        /// Each side's date and time editors are enabled only while that side's Manual radio is
        /// checked. The link picture shows the closed or open image depending on m_minMaxLinked.
        /// </summary>
        private void UpdateControlStates()
        {
            m_dateEditMax.Enabled = m_checkEditMaxManual.Checked;
            m_timeEditMax.Enabled = m_checkEditMaxManual.Checked;

            m_dateEditMin.Enabled = m_checkEditMinManual.Checked;
            m_timeEditMin.Enabled = m_checkEditMinManual.Checked;

            m_pictureBoxLink.Image = m_minMaxLinked ? Resources.LinkClosed : Resources.LinkOpen;
        }

        /// <summary>
        /// These Notify methods use the null-conditional operator, so raising an event with no
        /// subscribers does nothing.
        /// </summary>
        private void NotifyMinScaleModeChanged()
        {
            MinScaleModeChanged?.Invoke( this, EventArgs.Empty );
        }

        private void NotifyMaxScaleModeChanged()
        {
            MaxScaleModeChanged?.Invoke( this, EventArgs.Empty );
        }

        private void NotifyMinValueChanged()
        {
            MinValueChanged?.Invoke( this, EventArgs.Empty );
        }

        private void NotifyMaxValueChanged()
        {
            MaxValueChanged?.Invoke( this, EventArgs.Empty );
        }

        private void NotifyMinMaxLinkedChanged()
        {
            MinMaxLinkedChanged?.Invoke( this, EventArgs.Empty );
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1502:AvoidExcessiveComplexity" )]
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code" )]
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when Dispose is called explicitly; the base class always
            // runs.
            if (disposing && (components != null))
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region event consuming

        /// <summary>
        /// Both radios of the minimum pair are wired to this handler. When the sides are linked,
        /// the minimum mode is copied to the maximum side before the editor states are refreshed
        /// and MinScaleModeChanged is raised.
        /// </summary>
        private void OnRbMinCheckedChanged(object sender, EventArgs e)
        {
            if (m_minMaxLinked)
            {
                MaxScaleMode = MinScaleMode;
            }
            UpdateControlStates();
            NotifyMinScaleModeChanged();
        }

        /// <summary>
        /// This mirrors OnRbMinCheckedChanged for the maximum pair: when linked, the maximum mode
        /// is copied to the minimum side.
        /// </summary>
        private void OnRbMaxCheckedChanged(object sender, EventArgs e)
        {
            if (m_minMaxLinked)
            {
                MinScaleMode = MaxScaleMode;
            }
            UpdateControlStates();
            NotifyMaxScaleModeChanged();
        }

        /// <summary>
        /// The link state is toggled first. Only when it has just been switched on is the minimum
        /// mode aligned to the maximum mode, so the maximum side's mode wins on re-linking.
        /// </summary>
        private void OnPicLinkClick(object sender, EventArgs e)
        {
            m_minMaxLinked = !m_minMaxLinked;
            if (m_minMaxLinked)
            {
                if (MinScaleMode != MaxScaleMode)
                {
                    MinScaleMode = MaxScaleMode;
                }
            }
            UpdateControlStates();
            NotifyMinMaxLinkedChanged();
        }

        /// <summary>
        /// This handler is wired to both the minimum date editor and the minimum time editor.
        /// Setting MinValue writes both, so MinValueChanged can be raised up to twice for one
        /// assignment.
        /// </summary>
        private void OnMinValueChanged( object sender, EventArgs e )
        {
            NotifyMinValueChanged();
        }

        private void OnMaxValueChanged( object sender, EventArgs e )
        {
            NotifyMaxValueChanged();
        }

        /// <summary>
        /// Empties the item list of each date and time editor's context menu before it opens, so
        /// the menu offers no entries.
        /// </summary>
        private void OnBeforeShowMenu( object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e )
        {
            e.Menu?.Items?.Clear();
        }
        #endregion

        #region event publishing

        /// <summary>
        /// Occurs when the min scale mode has changed.
        /// </summary>
        public event EventHandler MinScaleModeChanged;

        /// <summary>
        /// Occurs when the max scale mode has changed.
        /// </summary>
        public event EventHandler MaxScaleModeChanged;

        /// <summary>
        /// Occurs when the min value has changed.
        /// </summary>
        public event EventHandler MinValueChanged;

        /// <summary>
        /// Occurs when the max value has changed.
        /// </summary>
        public event EventHandler MaxValueChanged;

        /// <summary>
        /// Occurs when the min/max linked mode has changed.
        /// </summary>
        public event EventHandler MinMaxLinkedChanged;

        #endregion

        #region properties

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly" )]
        public ScaleMode MaxScaleMode
        {
            // Only Manual or Auto is ever reported, depending solely on the Manual radio.
            get
            {
                return m_checkEditMaxManual.Checked ? ScaleMode.Manual : ScaleMode.Auto;
            }
            set
            {
                switch ( value )
                {
                    case ScaleMode.Auto:
                        // Checking Auto unchecks Manual through the shared RadioGroupIndex, which
                        // fires the CheckedChanged handlers. UpdateControlStates below then
                        // refreshes the editor states again.
                        m_checkEditMaxAuto.Checked = true;
                        break;
                    case ScaleMode.Manual:
                        throw new InvalidOperationException( Resources.PlotPropertiesGeneralPane_Error_FollowingScaleModeNotSupported );
                    case ScaleMode.FullDisplayRange:
                        throw new NotSupportedException( Resources.PlotPropertiesGeneralPane_Error_ForcedWindowModeNotSupported );
                    case ScaleMode.EightRevolutions:
                        m_checkEditMaxManual.Checked = true;
                        break;
                    // Values not listed above throw NotSupportedException, with the value appended
                    // to the message.
                    default :
                        throw new NotSupportedException( $"{Resources.PlotPropertiesGeneralPane_Error_UnknownScaleMode} {value}" );
                }
                UpdateControlStates();
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly" )]
        public ScaleMode MinScaleMode
        {
            get
            {
                // Reflects only the minimum side's Manual radio; the maximum side has no effect
                // here.
                return m_checkEditMinManual.Checked ? ScaleMode.Manual : ScaleMode.Auto;
            }
            set
            {
                switch ( value )
                {
                    case ScaleMode.Auto:
                        m_checkEditMinAuto.Checked = true;
                        break;
                    case ScaleMode.Manual:
                        throw new InvalidOperationException( Resources.PlotPropertiesGeneralPane_Error_FollowingScaleModeNotSupported );
                    case ScaleMode.FullDisplayRange:
                        throw new NotSupportedException( Resources.PlotPropertiesGeneralPane_Error_ForcedWindowModeNotSupported );
                    case ScaleMode.EightRevolutions:
                        m_checkEditMinManual.Checked = true;
                        break;
                    default:
                        // Unlike the maximum setter, this message appends the value with no space
                        // before it.
                        throw new NotSupportedException( $"{Resources.PlotPropertiesGeneralPane_Error_UnknownScaleMode}{value}" );
                }
                UpdateControlStates();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DateTime MinValue
        {
            get
            {
                // Takes the date part from the date editor, keeping its Kind, and adds only the
                // hour, minute and second of the time editor, so milliseconds are dropped. For
                // example, date 2021-03-10 with time 14:05:30.750 gives 2021-03-10 14:05:30 before
                // conversion.
                var dateTime = new DateTime( m_dateEditMin.DateTime.Date.Ticks, m_dateEditMin.DateTime.Kind ).AddHours( m_timeEditMin.Time.Hour )
                                                                                                             .AddMinutes( m_timeEditMin.Time.Minute )
                                                                                                             .AddSeconds( m_timeEditMin.Time.Second );
                return TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime( dateTime );
            }
            set
            {
                // The value is converted once for each editor. The date editor receives only the
                // date part; the time editor receives the full converted value and displays it as
                // HH:mm:ss.
                m_dateEditMin.DateTime = TimestampTimeZoneReferenceManager.Instance.Convert( value ).Date;
                m_timeEditMin.Time = TimestampTimeZoneReferenceManager.Instance.Convert( value );
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DateTime MaxValue
        {
            get
            {
                // Built the same way as MinValue, from the maximum date and time editors.
                var dateTime = new DateTime( m_dateEditMax.DateTime.Date.Ticks, m_dateEditMax.DateTime.Kind ).AddHours( m_timeEditMax.Time.Hour )
                                                                                                             .AddMinutes( m_timeEditMax.Time.Minute )
                                                                                                             .AddSeconds( m_timeEditMax.Time.Second );
                return TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime( dateTime );
            }
            set
            {
                m_dateEditMax.DateTime = TimestampTimeZoneReferenceManager.Instance.Convert( value ).Date;
                m_timeEditMax.Time = TimestampTimeZoneReferenceManager.Instance.Convert( value );
            }
        }

        public bool MinMaxLinked
        {
            get
            {
                return m_minMaxLinked;
            }
            set
            {
                // Unlike a click on the link picture, this setter does not align the scale modes
                // and does not raise MinMaxLinkedChanged; it only refreshes the link image and the
                // editor states.
                m_minMaxLinked = value;
                UpdateControlStates();
            }
        }
        /// <summary>
        /// Starts linked, so the closed link image is shown from the first UpdateControlStates
        /// call.
        /// </summary>
        bool m_minMaxLinked = true;
        #endregion
        /// <summary>
        /// CheckErrors compares only the minimum against this lower bound.
        /// </summary>
        static private readonly DateTime m_dateTimeMinValue = new(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// CheckErrors compares only the maximum against this upper bound.
        /// </summary>
        static private readonly DateTime m_dateTimeMaxValue = new(2500, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        #region windows forms designer

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The minimum radios share RadioGroupIndex 1 and the maximum radios share index 0, so
        /// within each side Manual and Auto exclude each other.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit m_checkEditMinManual;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMinAuto;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMaxAuto;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMaxManual;
        private DevExpress.XtraEditors.LabelControl m_labelControlMaximum;
        private DevExpress.XtraEditors.LabelControl m_labelControlMinimum;
        private System.Windows.Forms.PictureBox m_pictureBoxLink;
        private DevExpress.XtraEditors.TimeEdit m_timeEditMax;
        private DevExpress.XtraEditors.TimeEdit m_timeEditMin;
        private DevExpress.XtraEditors.DateEdit m_dateEditMax;
        private DevExpress.XtraEditors.DateEdit m_dateEditMin;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code" )]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotPropertiesTimeAxisRangePane));
            this.m_checkEditMinManual = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditMinAuto = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditMaxAuto = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditMaxManual = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlMaximum = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlMinimum = new DevExpress.XtraEditors.LabelControl();
            this.m_pictureBoxLink = new System.Windows.Forms.PictureBox();
            this.m_timeEditMax = new DevExpress.XtraEditors.TimeEdit();
            this.m_timeEditMin = new DevExpress.XtraEditors.TimeEdit();
            this.m_dateEditMax = new DevExpress.XtraEditors.DateEdit();
            this.m_dateEditMin = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinAuto.Properties)).BeginInit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeEditMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeEditMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditMax.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditMin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditMin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_checkEditMinManual
            // 
            this.m_checkEditMinManual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditMinManual.Location = new System.Drawing.Point(229, 3);
            this.m_checkEditMinManual.Name = "m_checkEditMinManual";
            this.m_checkEditMinManual.Properties.AutoWidth = true;
            this.m_checkEditMinManual.Properties.Caption = "Manual";
            this.m_checkEditMinManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditMinManual.Properties.RadioGroupIndex = 1;
            this.m_checkEditMinManual.Size = new System.Drawing.Size(56, 19);
            this.m_checkEditMinManual.TabIndex = 3;
            this.m_checkEditMinManual.TabStop = false;
            this.m_checkEditMinManual.CheckedChanged += new System.EventHandler(this.OnRbMinCheckedChanged);
            // 
            // m_checkEditMinAuto
            // 
            this.m_checkEditMinAuto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditMinAuto.Location = new System.Drawing.Point(291, 3);
            this.m_checkEditMinAuto.Name = "m_checkEditMinAuto";
            this.m_checkEditMinAuto.Properties.AutoWidth = true;
            this.m_checkEditMinAuto.Properties.Caption = "Auto";
            this.m_checkEditMinAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditMinAuto.Properties.RadioGroupIndex = 1;
            this.m_checkEditMinAuto.Size = new System.Drawing.Size(45, 19);
            this.m_checkEditMinAuto.TabIndex = 4;
            this.m_checkEditMinAuto.TabStop = false;
            this.m_checkEditMinAuto.CheckedChanged += new System.EventHandler(this.OnRbMinCheckedChanged);
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 7;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMaxAuto, 4, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMaxManual, 3, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlMaximum, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlMinimum, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMinManual, 3, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMinAuto, 4, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_pictureBoxLink, 5, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_timeEditMax, 2, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_timeEditMin, 2, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_dateEditMax, 1, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_dateEditMin, 1, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(452, 52);
            this.m_tableLayoutPanelMain.TabIndex = 1;
            // 
            // m_checkEditMaxAuto
            // 
            this.m_checkEditMaxAuto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditMaxAuto.Location = new System.Drawing.Point(291, 29);
            this.m_checkEditMaxAuto.Name = "m_checkEditMaxAuto";
            this.m_checkEditMaxAuto.Properties.AutoWidth = true;
            this.m_checkEditMaxAuto.Properties.Caption = "Auto";
            this.m_checkEditMaxAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditMaxAuto.Properties.RadioGroupIndex = 0;
            this.m_checkEditMaxAuto.Size = new System.Drawing.Size(45, 19);
            this.m_checkEditMaxAuto.TabIndex = 8;
            this.m_checkEditMaxAuto.TabStop = false;
            this.m_checkEditMaxAuto.CheckedChanged += new System.EventHandler(this.OnRbMaxCheckedChanged);
            // 
            // m_checkEditMaxManual
            // 
            this.m_checkEditMaxManual.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditMaxManual.Location = new System.Drawing.Point(229, 29);
            this.m_checkEditMaxManual.Name = "m_checkEditMaxManual";
            this.m_checkEditMaxManual.Properties.AutoWidth = true;
            this.m_checkEditMaxManual.Properties.Caption = "Manual";
            this.m_checkEditMaxManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditMaxManual.Properties.RadioGroupIndex = 0;
            this.m_checkEditMaxManual.Size = new System.Drawing.Size(56, 19);
            this.m_checkEditMaxManual.TabIndex = 7;
            this.m_checkEditMaxManual.TabStop = false;
            this.m_checkEditMaxManual.CheckedChanged += new System.EventHandler(this.OnRbMaxCheckedChanged);
            // 
            // m_labelControlMaximum
            // 
            this.m_labelControlMaximum.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlMaximum.Location = new System.Drawing.Point(3, 32);
            this.m_labelControlMaximum.Name = "m_labelControlMaximum";
            this.m_labelControlMaximum.Size = new System.Drawing.Size(48, 13);
            this.m_labelControlMaximum.TabIndex = 0;
            this.m_labelControlMaximum.Text = "Maximum:";
            // 
            // m_labelControlMinimum
            // 
            this.m_labelControlMinimum.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlMinimum.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlMinimum.Name = "m_labelControlMinimum";
            this.m_labelControlMinimum.Size = new System.Drawing.Size(44, 13);
            this.m_labelControlMinimum.TabIndex = 1;
            this.m_labelControlMinimum.Text = "Minimum:";
            // 
            // m_pictureBoxLink
            // 
            this.m_pictureBoxLink.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_pictureBoxLink.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureBoxLink.Image")));
            this.m_pictureBoxLink.Location = new System.Drawing.Point(342, 6);
            this.m_pictureBoxLink.Name = "m_pictureBoxLink";
            this.m_tableLayoutPanelMain.SetRowSpan(this.m_pictureBoxLink, 2);
            this.m_pictureBoxLink.Size = new System.Drawing.Size(14, 40);
            this.m_pictureBoxLink.TabIndex = 10;
            this.m_pictureBoxLink.TabStop = false;
            this.m_pictureBoxLink.Click += new System.EventHandler(this.OnPicLinkClick);
            // 
            // m_timeEditMax
            // 
            this.m_timeEditMax.CausesValidation = false;
            this.m_timeEditMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timeEditMax.EditValue = new System.DateTime(2012, 7, 27, 0, 0, 0, 0);
            this.m_timeEditMax.Location = new System.Drawing.Point(143, 29);
            this.m_timeEditMax.Name = "m_timeEditMax";
            this.m_timeEditMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_timeEditMax.Properties.DisplayFormat.FormatString = "HH:mm:ss";
            this.m_timeEditMax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_timeEditMax.Properties.EditFormat.FormatString = "HH:mm:ss";
            this.m_timeEditMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_timeEditMax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.m_timeEditMax.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
            this.m_timeEditMax.Size = new System.Drawing.Size(80, 20);
            this.m_timeEditMax.TabIndex = 6;
            this.m_timeEditMax.EditValueChanged += new System.EventHandler(this.OnMaxValueChanged);
            // 
            // m_timeEditMin
            // 
            this.m_timeEditMin.CausesValidation = false;
            this.m_timeEditMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timeEditMin.EditValue = new System.DateTime(2012, 7, 27, 0, 0, 0, 0);
            this.m_timeEditMin.Location = new System.Drawing.Point(143, 3);
            this.m_timeEditMin.Name = "m_timeEditMin";
            this.m_timeEditMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_timeEditMin.Properties.DisplayFormat.FormatString = "HH:mm:ss";
            this.m_timeEditMin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_timeEditMin.Properties.EditFormat.FormatString = "HH:mm:ss";
            this.m_timeEditMin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_timeEditMin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.m_timeEditMin.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
            this.m_timeEditMin.Size = new System.Drawing.Size(80, 20);
            this.m_timeEditMin.TabIndex = 2;
            this.m_timeEditMin.EditValueChanged += new System.EventHandler(this.OnMinValueChanged);
            // 
            // m_dateEditMax
            // 
            this.m_dateEditMax.CausesValidation = false;
            this.m_dateEditMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dateEditMax.EditValue = null;
            this.m_dateEditMax.Location = new System.Drawing.Point(57, 29);
            this.m_dateEditMax.Name = "m_dateEditMax";
            this.m_dateEditMax.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.m_dateEditMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_dateEditMax.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_dateEditMax.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
            this.m_dateEditMax.Size = new System.Drawing.Size(80, 20);
            this.m_dateEditMax.TabIndex = 5;
            this.m_dateEditMax.EditValueChanged += new System.EventHandler(this.OnMaxValueChanged);
            // 
            // m_dateEditMin
            // 
            this.m_dateEditMin.CausesValidation = false;
            this.m_dateEditMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dateEditMin.EditValue = null;
            this.m_dateEditMin.Location = new System.Drawing.Point(57, 3);
            this.m_dateEditMin.Name = "m_dateEditMin";
            this.m_dateEditMin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.m_dateEditMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_dateEditMin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_dateEditMin.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
            this.m_dateEditMin.Size = new System.Drawing.Size(80, 20);
            this.m_dateEditMin.TabIndex = 1;
            this.m_dateEditMin.EditValueChanged += new System.EventHandler(this.OnMinValueChanged);
            // 
            // PlotPropertiesTimeAxisRangePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "PlotPropertiesTimeAxisRangePane";
            this.Size = new System.Drawing.Size(452, 52);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinAuto.Properties)).EndInit();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeEditMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeEditMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditMax.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditMin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditMin.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
