/*
 * Holds the fill color and dash state of one bar and raises StyleChanged only when either of them
 * actually changes. The dash state follows the dimension's IsValidData, so invalid data draws the
 * bar dashed. The constructor subscribes to IsValidDataChanged and Dispose removes that
 * subscription, so Dispose must be called to release it. The border color is derived from the fill
 * color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public class BarChartSeriesStyle : IDisposable
  {
    #region Constants
    private const float BORDER_WIDTH = 1.0f;
    private const float SELECTED_BORDER_WIDTH = 2.0f;
    #endregion
    #region Fields
    private readonly BarChartSeries m_barChartSeries;
    private Color m_barColor;
    private bool m_isDashed;
    #endregion
    #region Constructors
    public BarChartSeriesStyle(BarChartSeries barChartSeries, Color barColor)
    {
      if (barChartSeries == null)
        throw new ArgumentNullException(nameof(barChartSeries));

      m_barChartSeries = barChartSeries;
      m_barColor = barColor;

      m_barChartSeries.SingleDataDimension.IsValidDataChanged += OnBarDataDimensionIsValidDataChanged;
      // The first state is read directly, since the event only reports later changes.
      m_isDashed = !m_barChartSeries.SingleDataDimension.IsValidData;
    } 
    #endregion

    #region IDisposable implementation
    public void Dispose()
    {
      m_barChartSeries.SingleDataDimension.IsValidDataChanged -= OnBarDataDimensionIsValidDataChanged;
    }
    #endregion

    #region Event Handling
    public event EventHandler StyleChanged;

    private void NotifyStyleChanged()
    {
      StyleChanged?.Invoke(this, EventArgs.Empty);
    }

    private void OnBarDataDimensionIsValidDataChanged(object sender, EventArgs e)
    {
      IsDashed = !m_barChartSeries.SingleDataDimension.IsValidData;
    }
    #endregion

    #region Properties
    public bool IsDashed
    {
      get => m_isDashed;
      set
      {
        // Assigning the current value raises no StyleChanged.
        if (m_isDashed == value)
          return;

        m_isDashed = value;
        NotifyStyleChanged();
      }
    }

    public Color BarColor
    {
      get => m_barColor;
      set
      {
        if (value == m_barColor)
          return;

        m_barColor = value;
        NotifyStyleChanged();
      }
    }

    /// <summary>
    /// Darkens the fill color by 0.3 with ControlPaint.Dark, so the border follows every BarColor
    /// change without needing its own event.
    /// </summary>
    public Color BorderColor => ControlPaint.Dark(m_barColor, 0.3f);

    public float BorderWidth => BORDER_WIDTH;

    public Color SelectedBorderColor => Color.Gray;

    public float SelectedBorderWidth => SELECTED_BORDER_WIDTH;
    #endregion
  }
}
