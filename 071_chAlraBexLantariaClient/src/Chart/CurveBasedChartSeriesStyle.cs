using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Chart;

/// <summary>
/// Style of curve based series..
/// </summary>
public class CurveBasedChartSeriesStyle : IDisposable
{
    #region Private members

    /// <summary>
    /// Widths and sizes are fixed; a selected curve is drawn 3 times as wide (3 vs 1) and its
    /// markers 5 vs 3.
    /// </summary>
    private const float DEFAULT_CURVE_WIDTH = 1f;
    private const float DEFAULT_MARKER_SIZE = 3f;
    private const float DEFAULT_SELECTED_CURVE_WIDTH = 3f;
    private const float DEFAULT_SELECTED_MARKER_SIZE = 5f;

    /// <summary>
    /// Both visibility flags start false; the owning series sets them right after building the
    /// style.
    /// </summary>
    private bool m_markerVisible;
    private bool m_lineVisible;
    private ChartSeriesLinePattern m_linePattern;
    private Color m_curveColor;
    private Color m_labelTextColor;

    #endregion

    #region Public Events

    /// <summary>
    /// Occurs when any style property changes.
    /// </summary>
    public event EventHandler StyleChanged;

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the color of the curve.
    /// </summary>
    public Color CurveColor
    {
        get => m_curveColor;
        set
        {
            // Every setter returns early on equal values so StyleChanged is raised only for real
            // changes, avoiding needless redraws.
            if (value == m_curveColor)
            {
                return;
            }

            m_curveColor = value;
            NotifyStyleChanged();
        }
    }

    /// <summary>
    /// Gets the text color of labels.
    /// </summary>
    public Color LabelTextColor
    {
        get => m_labelTextColor;
        set
        {
            if (value == m_labelTextColor)
            {
                return;
            }

            m_labelTextColor = value;
            NotifyStyleChanged();
        }
    }

    /// <summary>
    /// Gets the curve width in unselected state.
    /// </summary>
    public float CurveWidth => DEFAULT_CURVE_WIDTH;

    /// <summary>
    /// Gets the curve width in selected state.
    /// </summary>
    public float SelectedCurveWidth => DEFAULT_SELECTED_CURVE_WIDTH;

    /// <summary>
    /// Gets the marker size in unselected state.
    /// </summary>
    public float MarkerSize => DEFAULT_MARKER_SIZE;

    /// <summary>
    /// Gets the marker size in selected state.
    /// </summary>
    public float SelectedMarkerSize => DEFAULT_SELECTED_MARKER_SIZE;

    /// <summary>
    /// Gets or sets a flag indicating if the markers are visible.
    /// </summary>
    public bool MarkersVisible
    {
        get => m_markerVisible;
        set
        {
            if (value.Equals(m_markerVisible))
            {
                return;
            }

            m_markerVisible = value;
            NotifyStyleChanged();
        }
    }

    /// <summary>
    /// Gets the line pattern.
    /// </summary>
    public ChartSeriesLinePattern LinePattern
    {
        get => m_linePattern;
        set
        {
            if (value.Equals(m_linePattern))
            {
                return;
            }

            m_linePattern = value;
            NotifyStyleChanged();
        }
    }

    /// <summary>
    /// Gets or sets a flag indicating if the lines are visible.
    /// </summary>
    public bool LineVisible
    {
        get => m_lineVisible;
        set
        {
            if (value.Equals(m_lineVisible))
            {
                return;
            }

            m_lineVisible = value;
            NotifyStyleChanged();
        }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CurveBasedChartSeriesStyle"/> class.
    /// </summary>
    // ReSharper disable once TooManyDependencies
    public CurveBasedChartSeriesStyle(CurveBasedChartSeries chartSeries, Color curveColor,
        ChartSeriesLinePattern linePattern = ChartSeriesLinePattern.Solid)
    {
        // The series is only checked for null and is not stored.
        if (chartSeries is null)
        {
            throw new ArgumentNullException(nameof(chartSeries));
        }

        m_curveColor = curveColor;
        // Labels start black whatever the curve colour; only an explicit set changes them.
        m_labelTextColor = Color.Black;
        m_linePattern = linePattern;
    }

    #endregion

    /// <summary>
    /// Releases all resources used by this <see cref="CurveBasedChartSeriesStyle"/>.
    /// </summary>
    public void Dispose()
    {
    }

    #region Non-Public methods

    private void NotifyStyleChanged()
    {
        StyleChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion
}
