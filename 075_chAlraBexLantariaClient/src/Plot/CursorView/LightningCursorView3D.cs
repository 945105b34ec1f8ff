/*
 * Base for 3D cursor views that show the cursor as a sphere in the chart's 3D view. The
 * constructor creates the sphere series on the chart owner's thread and adds it to View3D. Dispose
 * removes the series again while holding the write lock. Color changes recolor the series material
 * under that same lock, and series modifications only trigger a refresh. Both mouse-tracking flags
 * always read false and ignore writes.
 */
#region Using Directives

using System;
using System.Drawing;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Series3D;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView;

public abstract class LightningCursorView3D : LightningCursorView
{
    #region Private fields and constants

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningCursorView3D));
    /// <summary>
    /// Sphere size along all three axes, passed to Size3D.
    /// </summary>
    private const int POINT_SIZE = 3;

    /// <summary>
    /// Assigned inside the owner-thread callback of InitializePointLineSeries3D. It starts with a
    /// single point at the origin.
    /// </summary>
    protected PointLineSeries3D PointLineSeries3D { get; private set; }

    #endregion

    #region Constructor

    protected LightningCursorView3D(DataCursor.DataCursor dataCursor, Client.Chart.Chart chart, AxisSystem.AxisSystemData axisSystemData)
        : base(dataCursor, chart, axisSystemData)
    {
        InitializePointLineSeries3D();
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Failures while removing the series are logged and do not stop base.Dispose. The base call is
    /// guarded too, so exceptions from either step are logged instead of propagating.
    /// </summary>
    public override void Dispose()
    {
        var lightningChart = Chart?.ChartAdapter?.GetLightningChart();

        if (lightningChart != null)
        {
            // Disposing may be called from a non-UI thread -> operation must be invoked in the UI thread

            try
            {
                // The write lock is taken on the UI thread while the series is removed, so a color
                // change cannot touch the series during removal.
                InvokeInChartControlWithBeginEndUpdate(() =>
                {
                    Lock.EnterWriteLock();
                    try
                    {
                        lightningChart.View3D.PointLineSeries3D.Remove(PointLineSeries3D);
                    }
                    finally
                    {
                        Lock.ExitWriteLock();
                    }
                });
            }
            catch (Exception exc)
            {
                _logger.Error(exc);
            }
        }

        try
        {
            base.Dispose();
        }
        catch (Exception exc)
        {
            _logger.Error(exc);
        }
    }

    public override bool IsInPrimaryMouseTrackingSession
    {
        get => false;   // 3D cursor views do not support mouse tracking
        // Writes are ignored, so callers can set the flag without an error.
        set {}
    }

    public override bool IsInSecondaryMouseTrackingSession
    {
        get => false;   // 3D cursor views do not support mouse tracking
        set {}
    }
    #endregion

    #region Protected methods

    /// <summary>
    /// Ambient and diffuse colors both follow Color, while the specular color set at creation stays
    /// black.
    /// </summary>
    protected override void HandleColorChange()
    {
        try
        {
            Lock.EnterWriteLock();
            PointLineSeries3D.Material.AmbientColor = Color;
            PointLineSeries3D.Material.DiffuseColor = Color;
        }
        finally
        {
            Lock.ExitWriteLock();
        }

    }

    /// <summary>
    /// Any change to the underlying series only redraws the cursor.
    /// </summary>
    protected override void HandleSeriesModified()
    {
        RefreshView();
    }

    #endregion

    #region Private methods

    private void InitializePointLineSeries3D()
    {
        var lightningChart = Chart.ChartAdapter.GetLightningChart();

        InvokeIfRequired(() =>
        {
            // Bound to the primary X, Y and Z axes. Lines are off and points are on, so the series
            // renders only as spheres.
            PointLineSeries3D = new PointLineSeries3D(lightningChart.View3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary)
            {
                PointStyle = {Shape3D = PointShape3D.Sphere, Size3D = new SizeDoubleXYZ(POINT_SIZE, POINT_SIZE, POINT_SIZE)},
                LineVisible = false,
                PointsVisible = true
            };

            // Initial material colors; HandleColorChange later replaces the diffuse color and sets
            // the ambient one.
            PointLineSeries3D.Material.DiffuseColor = Color.Black;
            PointLineSeries3D.Material.SpecularColor = Color.Black;
            PointLineSeries3D.Material.SpecularPower = 20.0;
            PointLineSeries3D.Highlight = Highlight.Off;
            PointLineSeries3D.PointsOptimization = PointsRenderOptimization3D.Off;

            PointLineSeries3D.ShowInLegendBox = false;

            lightningChart.View3D.PointLineSeries3D.Add(PointLineSeries3D);

            // A single placeholder point at the origin; the series holds only this point until it
            // is changed elsewhere.
            PointLineSeries3D.AddPoints(new[] { new SeriesPoint3D(0, 0, 0) }, false);
        });
    }

    #endregion
}
