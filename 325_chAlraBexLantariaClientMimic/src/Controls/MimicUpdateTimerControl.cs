namespace ch.AlraBex.Lantaria.Client.Mimic.Controls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

using Timer = System.Windows.Forms.Timer;

/// <summary>
/// Represents a <see cref="MimicUpdateTimerControl"/>.
/// </summary>
public class MimicUpdateTimerControl : BaseMimicComponent, IMimicGroupTimerComponent,
  IMimicDataImportationSettingComponent, IMimicRuntimeComponent
{
  /// <summary>
  /// Gets or sets a value that is multiplied to <see cref="m_model"/> to get a visible digital.
  /// </summary>
  /// <remarks>The circle with a fixed diameter has thickness depending on the theta.
  /// This leads to a display problem. The digital which touches the circle will not refresh
  /// as intended. This constant is defined to resole this display problem.</remarks>
  private const int OFFSET = 1;

  /// <summary>
  /// Name of the property <see cref="IndicatorType"/>.
  /// </summary>
  private const string INDICATOR_TYPE_PROPERTY = "IndicatorType";

  /// <summary>
  /// Name of the property <see cref="UpdateRate"/>.
  /// </summary>
  private const string UPDATE_RATE_PROPERTY = "UpdateRate";

  /// <summary>
  /// Name of the property <see cref="MimicUpdateTimerControlModel.Timeout"/>.
  /// </summary>
  private const string TIMEOUT_PROPERTY = "Timeout";

  /// <summary>
  /// The interval that is used to check if live data have turned up. For exmple: 5 means 5 secondes.
  /// </summary>
  private const int INTERVAL_TO_CHECK_LIVEDATARECEIVED = 5;


  /// <summary>
  /// The custom type descriptor of this <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  private readonly ICustomTypeDescriptor m_customTypeDescriptor;

  /// <summary>
  /// Represents the model that holds informations for this <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  private readonly MimicUpdateTimerControlModel m_model;

  /// <summary>
  /// Represents the countdown timer for the <see cref="m_model"/>.
  /// </summary>
  private readonly Timer m_countDownTimeoutTimer;

  /// <summary>
  /// Indicates if <see cref="m_countDownTimeoutTimer"/> is running or not.
  /// </summary>
  private bool m_isTimerRunning;

  /// <summary>
  /// The counter that reperesents the current count in milliseconds.
  /// </summary>
  private double m_counterInMs;

  /// <summary>
  /// Handles the automatic refresh for the appearance of the <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  private Timer m_refreshTimer;

  /// <summary>
  /// Top date time in all components that could receive live data.
  /// </summary>
  private DateTime? m_liveDataReceivedDateTime;

  /// <summary>
  /// Indicates whether the live data were received in all components.
  /// </summary>
  private bool m_liveDataReceivedInAllComponents;

  /// <summary>
  /// The container of the components of this control.
  /// </summary>
  private IContainer components;

  #region Events

  /// <summary>
  /// Occurs when <see cref="MimicUpdateTimerControlModel.UpdateRate"/> is changed.
  /// </summary>
  public event EventHandler<MimicDurationChangedEventArgs> UpdateRateChanged;

  /// <summary>
  /// Occurs when <see cref="MimicUpdateTimerControlModel.Timeout"/> is changed.
  /// </summary>
  public event EventHandler<MimicDurationChangedEventArgs> TimeoutChanged;

  #endregion

  /// <summary>
  /// Initializes a new instance of the <see cref="MimicUpdateTimerControl"/> class.
  /// </summary>
  /// <remarks>Sets the style for smooth and responsive drawing</remarks>
  public MimicUpdateTimerControl()
  {
    #region Setup Part

    Id = Utils.GetUniqueLongId();
    InitializeComponent();
    Font = new Font(MimicAppConstants.DIGITAL_APPEARANCE_FONT_NAME, 36f);

    // This replaces the 60 x 60 size set in InitializeComponent.
    Size = new Size(100, 100);

    SetStyle(ControlStyles.UserPaint, true);
    SetStyle(
      ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

    m_customTypeDescriptor = new MimicUpdateTimerControlTypeDescriptor(this);
    m_model = new MimicUpdateTimerControlModel();
    Model = m_model;
    m_model.IndicatorType = IndicatorType.PieChart;
    // This interval comes from the model's default rate. Start reads the rate again before the
    // timer runs.
    m_countDownTimeoutTimer = new Timer
    {
      Interval = (int) m_model.UpdateRate.ConvertToMillisecond()
    };
    m_countDownTimeoutTimer.Tick += OnCountDown;

    SizeChanged += OnControlSizeChanged;
    m_model.PropertyChanged += OnPropertyChanged;

    SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    SetStyle(ControlStyles.AllPaintingInWmPaint, true);
    #endregion

  } // MimicUpdateTimerControl()


  #region IMimicGroupTimerComponent Members

  /// <summary>
  /// Gets the <see cref="MimicSize"/> for this <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  [MimicUserProperty("MimicMaximumSize")]
  [Category("Layout")]
  public override Size MaximumSize { get => base.MaximumSize; set => base.MaximumSize = value; }

  /// <summary>
  /// Gets the <see cref="MimicSize"/> for this <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  [MimicUserProperty("MimicMinimumSize")]
  [Category("Layout")]
  public override Size MinimumSize { get => base.MinimumSize; set => base.MinimumSize = value; }

  /// <summary>
  /// Gets the <see cref="CustomTypeDescriptor"/> for this <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  public override ICustomTypeDescriptor CustomTypeDescriptor
  {
    get
    {

      // Custom TypeDescriptor allows for dynamic properties.  
      // This comes into affect when you right-click a MimicUpdateTimerControl 
      // and then click 'Properties...' to open the properties editor.

      return m_customTypeDescriptor;
    }
  }

  /// <summary>
  /// Gets a value indicating whether this component is running.
  /// </summary>
  public bool IsRunning { get; private set; }

  /// <summary>
  /// Gets the component name.
  /// </summary>
  public override string ComponentName => Properties.Resources.UpdateTimerControl_ComponentName;

  /// <summary>
  /// Starts this component.
  /// </summary>
  /// <param name="context">The <see cref="MimicRuntimeContext"/>.</param>
  /// <remarks>
  /// Resets the <see cref="MimicUpdateTimerControlModel.CounterInMs"/> to 0.
  /// Turns the <see cref="IsRunning"/> to true.
  /// Update <see cref="m_countDownTimeoutTimer"/> with the coresponding
  /// value in <see cref="MimicUpdateTimerControlModel.UpdateRate"/>.
  /// Start timer that updates data.
  /// </remarks>
  public void Start(MimicRuntimeContext context)
  {
    m_counterInMs = 0;
    IsRunning = true;
    // The rate may have changed since construction, so the interval is read again on every start.
    // The cast truncates any fraction of a millisecond.
    m_countDownTimeoutTimer.Interval = (int) m_model.UpdateRate.ConvertToMillisecond();
    StartUpdatingTimer();
    // A new refresh timer is created on each start. Stop unsubscribes its Tick handler so an old
    // instance no longer repaints.
    m_refreshTimer = new Timer();
    m_refreshTimer.Tick += RefreshTimerTick;
    m_refreshTimer.Interval = context.GuiUpdateRateInMs;
    m_refreshTimer.Start();
  } // Start(MimicRuntimeContext)

  /// <summary>
  /// Stops this component.
  /// </summary>
  public void Stop()
  {
    m_refreshTimer.Stop();
    m_refreshTimer.Tick -= RefreshTimerTick;
    StopUpdatingTimer();
    IsRunning = false;
  } // Stop()

  /// <summary>
  /// Refreshes the data used by this <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  /// <param name="data">The data.</param>
  /// <param name="sendingTime">The sending time.</param>
  /// <returns>
  /// Returns false.
  /// </returns>
  public bool ReceiveLiveData(IEnumerable<ILantariaDataItem> data, DateTime sendingTime)
  {
    // This method does not need to do anything because it is an actiononly component, it doesn't use any live data. It doesn not matter what the result of the method is.
    return false;
  } // ReceiveLiveData(IEnumerable<ILantariaDataItem>, DateTime)

  #endregion

  /// <summary>
  /// Sets the value for the handle with the specified descriptor and value.
  /// </summary>
  /// <param name="descriptor">The property descriptor.</param>
  /// <param name="value">The value.</param>
  /// <remarks>Override default behavior for any handle with a custom descriptor to
  /// make sure they are performed on the control rather than on the custom type model.</remarks>
  public override void SetValue(PropertyDescriptor descriptor, object value)
  {
    object component = this;

    // Descriptors declared on the model type are applied to the model. All other descriptors are
    // applied to the control itself.
    if (descriptor.ComponentType == typeof(MimicUpdateTimerControlModel))
    {
      component = m_model;
    }

    descriptor.SetValue(component, value);
  }

  /// <summary>
  /// Sets the updated time to refresh for this project control and the last refresh time of the PU
  /// </summary>
  /// <param name="oldestRefresh">The last refresh time in ProjectUnits.</param>
  /// <param name="refreshTime">The last refresh time value in ProjectControl for live data.</param>
  public void UpdateTimer(DateTime? oldestRefresh, DateTime refreshTime)
  {
    m_liveDataReceivedDateTime = oldestRefresh;

    // The counter is only recharged while the last refresh-timer tick judged live data as current.
    // With stale data the countdown runs on towards the timeout.
    if (m_liveDataReceivedInAllComponents)
    {
      // By reseting the counter, the timeout icon discharges.
      m_counterInMs = m_model.Timeout.ConvertToMillisecond();
    }
  }

  /// <summary>
  /// Updates the <see cref="MimicUpdateTimerControlModel.UpdateRate"/> for
  /// this <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  /// <param name="value">The value.</param>
  /// <param name="unit">The <see cref="MimicTimeUnit"/>.</param>
  public void SetUpdateRate(int value, MimicTimeUnit unit)
  {
    m_model.UpdateRate.Update(value, unit);
  } // SetUpdateRate(int, MimicTimeUnit)

  /// <summary>
  /// Updates the <see cref="MimicUpdateTimerControlModel.Timeout"/> for 
  /// this <see cref="MimicUpdateTimerControl"/>.
  /// </summary>
  /// <param name="value">The value.</param>
  /// <param name="unit">The <see cref="MimicTimeUnit"/>.</param>
  public void SetTimeout(int value, MimicTimeUnit unit)
  {
    m_model.Timeout.Update(value, unit);
  } // SetTimeout(int, MimicTimeUnit)

  /// <summary>
  /// Returns a <see cref="System.String"/> that represents this instance.
  /// </summary>
  /// <returns>
  /// A <see cref="System.String"/> that represents this instance.
  /// </returns>
  public override string ToString()
  {
    return Properties.Resources.UpdateTimerControl_ComponentName;
  }

  /// <summary>
  /// <see cref="Control.OnLoad"/>
  /// </summary>
  /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
  protected override void OnLoad(EventArgs e)
  {
    base.OnLoad(e);

    // Register recursively on all children mouse hover listener to allow
    // navigation and preview.
    PrepareNavigationEvents(
      PostNavigationMessages,
      c => true);
  }

  /// <summary>
  /// Occurs when the property changed in the <see cref="MimicUpdateTimerControlModel"/>.
  /// </summary>
  /// <param name="sender">The sender.</param>
  /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing
  /// the event data.</param>
  private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    if (IsDisposed)
    {

      // The control may have been locally disposed (on server side) by an
      // other MimicUpdateTimerControl calling BalanceWith(). In such case
      // the other MimicUpdateTimerControl has been serialized and its proxy has
      // disposed to the control. However the upper level (PDW) may not have
      // removed the timer control from a property grid for which the current
      // event originates.
      return;
    }

    // Make sure to enter the method on a client thread.
    if (IsHandleCreated)
    {
      // When a window handle exists, the change is queued onto the UI thread. The timer and Region
      // are then only touched there, and the work runs after the current message.
      BeginInvoke((MethodInvoker)(() => ProcessPropertyChange(e)));
    }
    else
    {
      ProcessPropertyChange(e);
    }
  } // OnPropertyChanged(object, PropertyChangedEventArgs)

  private void ProcessPropertyChange(PropertyChangedEventArgs e)
  {
    switch (e.PropertyName)
    {
      case INDICATOR_TYPE_PROPERTY:
        // In pie mode the control is clipped to the circle so its corners show what lies behind.
        // Other modes clear the clip to get the full rectangle back.
        Region = m_model.IndicatorType == IndicatorType.PieChart ? new Region(GetPieGraphicsPath()) : null;
        break;
      case UPDATE_RATE_PROPERTY:
        // The interval is kept 1 ms longer than the rate. OnCountDown still subtracts the plain
        // rate on each tick.
        m_countDownTimeoutTimer.Interval = OFFSET + (int)m_model.UpdateRate.ConvertToMillisecond();

        UpdateRateChanged?.Invoke(this,
          new MimicDurationChangedEventArgs(m_model.UpdateRateValue, m_model.UpdateRateUnit));
        break;
      case TIMEOUT_PROPERTY:
        TimeoutChanged?.Invoke(this,
          new MimicDurationChangedEventArgs(m_model.TimeoutValue, m_model.TimeoutUnit));
        break;
    }
  } // ProcessPropertyChange(PropertyChangedEventArgs)

  /// <summary>
  /// Starts the <see cref="MimicUpdateTimerControl"/> to call <see cref="m_countDownTimeoutTimer"/>.
  /// </summary>
  private void StartUpdatingTimer()
  {
    // Starting a Windows Forms timer from a non-UI thread is avoided by re-posting this method to
    // the UI thread.
    if (InvokeRequired)
    {
      BeginInvoke((ThreadStart)StartUpdatingTimer);
      return;
    }

    // The guard makes a second call while running do nothing, so the count is not recharged twice.
    // Only the first start loads the full timeout, which replaces the 0 set in Start.
    if (!m_isTimerRunning)
    {
      m_countDownTimeoutTimer.Start();
      m_isTimerRunning = true;
      // Both assignments store the timeout in milliseconds, so the countdown begins full.
      m_counterInMs = m_counterInMs = m_model.Timeout.ConvertToMillisecond();
    } // if
  } // StartUpdatingTimer()

  /// <summary>
  /// Stops the <see cref="MimicUpdateTimerControl"/> that call <see cref="m_countDownTimeoutTimer"/>.
  /// </summary>
  private void StopUpdatingTimer()
  {
    if (InvokeRequired)
    {
      BeginInvoke((ThreadStart)StopUpdatingTimer);
      return;
    }

    if (m_isTimerRunning)
    {
      m_countDownTimeoutTimer.Stop();
      m_isTimerRunning = false;
    } // if
  } // StopUpdatingTimer()

  /// <summary>
  /// Occurs when the countdown timer of <see cref="MimicUpdateTimerControl"/> updates.
  /// </summary>
  /// <param name="sender">The sender.</param>
  /// <param name="e">The <see cref="EventArgs"/> instance containing 
  /// the event data.</param>
  private void OnCountDown(object sender, EventArgs e)
  {
    // Each tick takes off one full update rate, because the timer interval is set from the same
    // rate. With a 30 s timeout and a 10 s rate the count goes 30000, 20000, 10000, 0, so the
    // third tick reaches zero.
    if (m_counterInMs > 0)
    {
      m_counterInMs -= m_model.UpdateRate.ConvertToMillisecond();

      // Clamping is required because the zero test below compares exactly. With a 25 s timeout and
      // a 10 s rate, the third tick would give -5000 without it, and no timeout message would ever
      // be posted.
      if (m_counterInMs < 0)
      {
        m_counterInMs = 0;
      } // if
    } // if

    // This test sits outside the decrement block, so a timeout message is posted on every tick for
    // as long as the count stays at zero. That continues until UpdateTimer or StartUpdatingTimer
    // loads the timeout again.
    if (m_counterInMs == 0)
    {
      MimicTimeoutMessage alertMessage = new MimicTimeoutMessage(this);
      MimicMessageLoop.Instance.PostMessage(alertMessage);
    } // if
  } // OnCountDown(object, EventArgs)

  /// <summary>
  /// Occurs when refresh timer ticks.
  /// </summary>
  private void RefreshTimerTick(object sender, EventArgs e)
  {
    Invalidate();

    // If no refresh time has been reported yet, the flag is false and every appearance draws in
    // the secondary colour. Invalidate has already run above, so the repaint still happens.
    if (!m_liveDataReceivedDateTime.HasValue)
    {
      m_liveDataReceivedInAllComponents = false;
      return;
    }

    // Live data count as current until one update rate plus INTERVAL_TO_CHECK_LIVEDATARECEIVED
    // seconds after the oldest refresh. With a 10 s rate the flag stays true until 15 s after that
    // refresh.
    DateTime oldestPossibleRefresh = m_liveDataReceivedDateTime.Value.AddMilliseconds(m_model.UpdateRate.ConvertToMillisecond());
    m_liveDataReceivedInAllComponents = LantariaEnvironment.Instance.Now <= oldestPossibleRefresh.AddSeconds(INTERVAL_TO_CHECK_LIVEDATARECEIVED);
  } // RefreshTimerTick(object, EventArgs)

  /// <summary>
  /// Occurs when <see cref="Control.SizeChanged"/> event is thrown.
  /// </summary>
  /// <param name="sender">The sender.</param>
  /// <param name="e">The <see cref="EventArgs"/> instance containing
  /// the event data.</param>
  private void OnControlSizeChanged(object sender, EventArgs e)
  {
    if (m_model.IndicatorType == IndicatorType.PieChart)
    {
      // The clip region does not follow the bounds by itself, so it is rebuilt for the new size
      // whenever the pie is shown.
      Region = new Region(GetPieGraphicsPath());
    } // if
  } // OnControlSizeChanged(object, EventArgs)

  /// <summary>
  /// Releases the unmanaged resources used by the <see cref="MimicUpdateTimerControl"/> and optionally releases the managed resources.
  /// </summary>
  /// <param name="disposing"><see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.</param>
  protected override void Dispose(bool disposing)
  {
    // The Tick handler is only detached while the timer runs. The timer is disposed either way.
    if (m_isTimerRunning)
    {
      m_countDownTimeoutTimer.Tick -= OnCountDown;
      m_countDownTimeoutTimer.Stop();
    }

    m_countDownTimeoutTimer.Dispose();

    if (disposing && (components != null))
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  } // Dispose(bool)

  /// <summary>
  /// Gets the area displaying the pie chart.
  /// </summary>
  /// <returns>Returns the area displaying the pie chart.</returns>
  private Rectangle GetAreaDisplayingPieChart()
  {
    // Returns the largest square centred in the client area. For 120 x 80 that is 80 x 80 at x =
    // 20, y = 0.
    var clientRectangle = ClientRectangle;

    // Calculate the new width and height after you amputate of the control bounds.
    var dimension = Math.Min(clientRectangle.Width, clientRectangle.Height);

    // Center the pie chart in the control bounds
    var xStart = clientRectangle.X + ((clientRectangle.Width - dimension) / 2d);
    var yStart = clientRectangle.Y + ((clientRectangle.Height - dimension) / 2d);

    return new Rectangle((int)xStart, (int)yStart, dimension, dimension);
  }

  /// <summary>
  /// Gets the graphics path of pie chart with its container as its boundary.
  /// </summary>
  /// <returns>the graphics path of pie chart with its container as its boundary.</returns>
  private GraphicsPath GetPieGraphicsPath()
  {
    GraphicsPath graphicsPath = new GraphicsPath();
    graphicsPath.AddEllipse(GetAreaDisplayingPieChart());

    return graphicsPath;
  } // GetPieGraphicsPath()

  /// <summary>
  /// Paints this <see cref="MimicUpdateTimerControl"/> in <see cref="IndicatorType.PieChart"/> mode.
  /// </summary>
  /// <param name="graphic">The for painting.</param>
  private void PaintControlInPieChartAppearance(Graphics graphic)
  {
    double timeOut = m_model.Timeout.ConvertToMillisecond();

    // Calculate the new width and height after you amputate of the control bounds.
    var rect = GetAreaDisplayingPieChart();
    using (Pen pen = new Pen(Color.Black, 2f))
    {
      // The 2 px pen is centred on the ellipse edge. Insetting by OFFSET keeps its outer half
      // inside the circular Region so the stroke is not clipped.
      Rectangle thickPenSize = new(rect.X + OFFSET,
        rect.Y + OFFSET,
        rect.Width - (2 * OFFSET),
        rect.Height - (2 * OFFSET));

      graphic.DrawEllipse(pen, thickPenSize);

      if (m_counterInMs > 0)
      {
        Color usedColor = m_model.PrimaryColor;
        if (!m_liveDataReceivedInAllComponents)
        {
          usedColor = m_model.SecondaryColor;
        }
        using (Brush brush = new SolidBrush(usedColor))
        {
          // The fill is inset once more so the pie does not paint over the black outline.
          thickPenSize = new(thickPenSize.X + OFFSET,
            thickPenSize.Y + OFFSET,
            thickPenSize.Width - (2 * OFFSET),
            thickPenSize.Height - (2 * OFFSET));

          // The share of the circle matches the share of the timeout still left. 15000 of 30000 ms
          // gives 180 degrees, and a zero timeout gives an empty sweep instead of a division by
          // zero.
          double sweepAngle = timeOut == 0 ? 0 : m_counterInMs * 360 / timeOut;
          // In GDI+ 270 degrees points straight up. Starting at 270 minus the sweep makes the
          // wedge always end at twelve o'clock, so it shrinks back towards the top as the count
          // falls.
          graphic.FillPie(brush,
            thickPenSize,
            270 - (float)sweepAngle,
            (float)sweepAngle);
        } // using
      } // if
    } // using
  } // PaintControlInPieChartAppearance(Graphics)

  /// <summary>
  /// Paints this <see cref="MimicUpdateTimerControl"/> in <see cref="IndicatorType.Digital"/> mode.
  /// </summary>
  /// <param name="graphic">The graphic for painting.</param>
  private void PaintControlInDigitalAppearance(Graphics graphic)
  {
    if (m_counterInMs >= 0)
    {
      Rectangle rectangle = ClientRectangle;

      using (Brush brush = new SolidBrush(m_model.PrimaryColor))
      {
        // The count is truncated to whole milliseconds. It is never negative here because
        // OnCountDown clamps it at zero.
        TimeSpan timeSpan = new TimeSpan(0, 0, 0, 0, (int)m_counterInMs);

        string text;
       switch ( m_model.DisplayUnit )
        {
          case MimicTimeUnit.Days:
            text = timeSpan.TotalDays.ToString(MimicAppConstants.DIGITAL_APPEARANCE_FORMAT);
            break;

          case MimicTimeUnit.Hour:
            text = timeSpan.TotalHours.ToString(MimicAppConstants.DIGITAL_APPEARANCE_FORMAT);
            break;

          // Milliseconds are printed as a plain number in the current culture, while every other
          // unit uses the shared digital format.
          case MimicTimeUnit.Millisecond:
            text = timeSpan.TotalMilliseconds.ToString(LantariaCultureInfo.CurrentCulture);
            break;

          case MimicTimeUnit.Minute:
            text = timeSpan.TotalMinutes.ToString(MimicAppConstants.DIGITAL_APPEARANCE_FORMAT);
            break;

          case MimicTimeUnit.Second:
            text = timeSpan.TotalSeconds.ToString(MimicAppConstants.DIGITAL_APPEARANCE_FORMAT);
            break;

          // Any other display unit throws during painting, so every unit the model allows must
          // appear in this switch.
          default: throw new NotSupportedException(Properties.Resources.MimicUpdateTimerControl_TimeUnitNotSupported);
        } // switch

        SizeF textSize = graphic.MeasureString(text, Font);

        double left = rectangle.X + (rectangle.Width - textSize.Width) / 2;
        double top = rectangle.Y + (rectangle.Height - textSize.Height) / 2;

        Color backgroundColor = BackColor;
        if (!m_liveDataReceivedInAllComponents)
        {
          backgroundColor = m_model.SecondaryColor;
        }
        // The background is filled before DrawString so the digits are drawn on top of it.
        using (SolidBrush backgroundBrush = new SolidBrush(backgroundColor))
        {
          graphic.FillRectangle(backgroundBrush, rectangle);
        }
        graphic.DrawString(text, Font, brush, new PointF((float)left, (float)top));
      } // using
    } // if
  } // PaintControlInDigitalAppearance(Graphics)

  /// <summary>
  /// Paints this <see cref="MimicUpdateTimerControl"/> in <see cref="IndicatorType.BarGraph"/> mode.
  /// </summary>
  /// <param name="graphic">The graphic for painting.</param>
  private void PaintControlInBarChartAppearance(Graphics graphic)
  {
    // The added 1 ms keeps the divisor above zero when the timeout is zero. It also keeps the bar
    // slightly short of full width when the count equals the timeout.
    double totalWidth = 1
                        + m_model.Timeout.ConvertToMillisecond();

    using (Pen pen = new Pen(Color.Gray, 1f))
    {
      // Calculate the new width and height after you amputate of the control bounds.
      var rectangle = ClientRectangle;
      int zero_X = rectangle.X + 1;
      int zero_Y = rectangle.Y + 1;
      int totalBarWidth = rectangle.Width - (2 * 1);
      int totalBarHeigh = rectangle.Height - (2 * 1);
      graphic.DrawLine(pen, zero_X, zero_Y, zero_X, zero_Y + totalBarHeigh);
      graphic.DrawLine(pen, zero_X, zero_Y + totalBarHeigh, zero_X + totalBarWidth, zero_Y + totalBarHeigh);

      using (SolidBrush backgroundBrush = new SolidBrush(m_model.SecondaryColor))
      {
        graphic.FillRectangle(backgroundBrush, ClientRectangle);
      }

      if (m_counterInMs > 0)
      {
        Color usedColor = m_model.PrimaryColor;
        if (!m_liveDataReceivedInAllComponents)
        {
          usedColor = m_model.SecondaryColor;
        }
        using (Brush brush = new SolidBrush(usedColor))
        {
          // The bar is scaled to the remaining share. With a 102 px client width the bar area is
          // 100 px, and 15000 of a 30000 ms timeout gives 100 * 15000 / 30001 = 49 px before the 2
          // px inset.
          totalBarWidth = (int)(totalBarWidth * m_counterInMs / totalWidth);

          Rectangle thick = new Rectangle(zero_X + 1, zero_Y + 1, totalBarWidth - 2, totalBarHeigh - 2);

          graphic.FillRectangle(brush, thick);
        } // using
      } // if
    } // using
  } // PaintControlInBarChartAppearance(Graphics)

  /// <summary>
  /// Handles the control painting event.
  /// </summary>
  /// <param name="e">The <see cref="PaintEventArgs"/>.</param>
  /// <remarks>Paint the control in different version according to the user's choice.</remarks>
  protected override void OnPaint(PaintEventArgs e)
  {
    base.OnPaint(e);
    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
    switch(m_model.IndicatorType)
    {
      case IndicatorType.PieChart:
        PaintControlInPieChartAppearance(e.Graphics);
        break;
      case IndicatorType.BarGraph:
        PaintControlInBarChartAppearance(e.Graphics);
        break;
      case IndicatorType.Digital:
        PaintControlInDigitalAppearance(e.Graphics);
        break;
      default:
        break;
    } // switch
  } // OnPaint(PaintEventArgs)

  #region Construction

  /// <summary>
  /// <see cref="MimicUpdateTimerControl"/> component's initiation.
  /// </summary>
  private void InitializeComponent()
  {
    this.SuspendLayout();
    this.AutoScaleDimensions = new SizeF(6F, 13F);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = SystemColors.ControlLightLight;
    this.Name = "MimicUpdateTimerControl";
    this.Size = new System.Drawing.Size(60, 60);
    this.ResumeLayout(false);
  } // InitializeComponent()

  #endregion

} // class MimicUpdateTimerControl
