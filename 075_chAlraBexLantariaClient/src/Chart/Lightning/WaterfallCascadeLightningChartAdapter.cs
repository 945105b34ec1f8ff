using System;
using System.Drawing;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Views.View3D;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning;

/// <summary>
///     Provides a Lightning-based rendering adapter for a <see cref="WaterfallCascadeChart" />.
/// </summary>
internal sealed class WaterfallCascadeLightningChartAdapter : LightningCartesian3DChartAdapter
{
    private const int MAX_ZOOM_FACTOR = 10;

    private const float MIN_ZOOM_FACTOR = .5f;

    private readonly TimeSpan _eventDelay = new(0, 0, 0, 0, 100);
    private readonly View3D.CameraViewChangedHandler _delayedCameraViewChangedEventHandler;

    private readonly WaterfallCascadeChart _waterfallCascadeChart;

    /// <summary>
    ///     Initializes a new instance of the <see cref="WaterfallCascadeLightningChartAdapter" /> class.
    /// </summary>
    /// <param name="waterfallCascadeChart">The logical chart to adapt to Lightning rendering.</param>
    public WaterfallCascadeLightningChartAdapter(WaterfallCascadeChart waterfallCascadeChart) :
        base(waterfallCascadeChart)
    {
        _waterfallCascadeChart = waterfallCascadeChart;

        InitializeLightningChart();

        // Built after InitializeLightningChart so the delayed wrapper exists before it is
        // subscribed. Camera changes are passed on only after the 100 ms delay, so a burst of drag
        // steps does not write the view point on every frame.
        _delayedCameraViewChangedEventHandler =
            LightningEventsHelper.CreateDelayedCameraViewChangeEventHandler(OnView3DCameraViewChanged, _eventDelay);

        // The owner events are subscribed only after the chart exists, because their handler
        // writes to LightningChart.View3D.
        RegisterLightningChartEvents();
        RegisterChartOwnerEvents();
        ApplyPlotAction();
    }

    /// <inheritdoc/>
    public override int GetViewHeight()
    {
        // Returns 0 while no chart or view exists. Otherwise it is the control height minus the
        // top and bottom margins, for example 600 - 20 - 30 = 550.
        return LightningChart?.View3D == null
            ? 0
            : LightningChart.Height - LightningChart.View3D.Margins.Top - LightningChart.View3D.Margins.Bottom;
    }

    /// <inheritdoc/>
    public override void Dispose()
    {
        // Unsubscribes before base.Dispose so that neither the plot view model nor the view can
        // call into an adapter whose chart is already gone. The same handler instances are
        // removed, including the stored delayed wrapper; a fresh wrapper would not match the
        // subscribed one.
        UnregisterChartOwnerEvents();
        UnregisterLightningChartEvents();

        base.Dispose();
    }

    /// <summary>
    ///     Initializes the Lightning 3D chart instance with the appropriate configuration, visual style,
    ///     and camera interaction settings.
    /// </summary>
    /// <remarks>
    ///     This method sets a transparent background, sets the projection type to orthographic,
    ///     and applies the camera view settings from the <c>_waterfallCascadeChart</c> configuration.
    ///     It also defines default wall properties (grid and color), hides the legend box,
    ///     and configures the axis wheel and tertiary button interactions.
    /// </remarks>
    private void InitializeLightningChart()
    {
        InvokeIfRequired(() =>
        {
            LightningChart = new LightningChart
            {
                ActiveView = ActiveView.View3D,
                Background =
                {
                    GradientColor = Color.Transparent,
                    Color = Color.Transparent,
                    GradientFill = GradientFill.Solid,
                },
                ColorTheme = ColorTheme.Light,
                Dock = DockStyle.Fill,
                Name = "WaterfallCartesianLightningChart",
            };
            // Gives the chart a parent panel of its own at creation. Dock.Fill on the chart then
            // sizes it to that panel.
            LightningChart.Parent = new Panel
            {
                Dock = DockStyle.None,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            LightningChart.RenderOptions.FontsQuality = FontsRenderingQuality.Normal;
            LightningChart.Title.Visible = false;

            // Sets orthographic projection before the stored camera values are applied, so the
            // stored view distance and rotations are read against that projection.
            LightningChart.View3D.Camera.Projection = ProjectionType.Orthographic;

            // Restores the last stored camera so a recreated adapter opens at the view the user
            // left. Target is widened from the stored floats to the camera's coordinates.
            LightningChart.View3D.Camera.RotationX = _waterfallCascadeChart.ViewPoint.RotationX;
            LightningChart.View3D.Camera.RotationY = _waterfallCascadeChart.ViewPoint.RotationY;
            LightningChart.View3D.Camera.RotationZ = _waterfallCascadeChart.ViewPoint.RotationZ;
            LightningChart.View3D.Camera.ViewDistance = _waterfallCascadeChart.ViewPoint.ViewDistance;
            LightningChart.View3D.Camera.Target.X = _waterfallCascadeChart.ViewPoint.TargetX;
            LightningChart.View3D.Camera.Target.Y = _waterfallCascadeChart.ViewPoint.TargetY;
            LightningChart.View3D.Camera.Target.Z = _waterfallCascadeChart.ViewPoint.TargetZ;

            LightningChart.View3D.ClipContents = true;

            // Applies the stored size directly, before DimensionsChanged is subscribed, so the
            // 80..1600 width clamp is not applied to the initial values.
            LightningChart.View3D.Dimensions.Width = _waterfallCascadeChart.Dimensions.X;
            LightningChart.View3D.Dimensions.Height = _waterfallCascadeChart.Dimensions.Y;
            LightningChart.View3D.Dimensions.Depth = _waterfallCascadeChart.Dimensions.Z;

            LightningChart.View3D.LegendBox.Visible = false;

            LightningChart.View3D.WallOnBack.GridStrips = WallGridStripXY.MajorTickStrips;
            LightningChart.View3D.WallOnBack.Material.AmbientColor = Color.Gray;
            LightningChart.View3D.WallOnBack.Material.DiffuseColor = Color.White;
            LightningChart.View3D.WallOnBack.AllowUserInteraction = false;
            LightningChart.View3D.WallOnBack.Thickness = 1;
            LightningChart.View3D.WallOnBack.Visible = true;

            LightningChart.View3D.WallOnBottom.GridStrips = WallGridStripXZ.MajorTickStrips;
            LightningChart.View3D.WallOnBottom.Material.AmbientColor = Color.Gray;
            LightningChart.View3D.WallOnBottom.Material.DiffuseColor = Color.White;
            LightningChart.View3D.WallOnBottom.AllowUserInteraction = false;
            LightningChart.View3D.WallOnBottom.Thickness = 1;
            LightningChart.View3D.WallOnBottom.Visible = true;

            // Only the back, bottom and left walls are shown, so the walls never sit between the
            // camera and the data in the usual view.
            LightningChart.View3D.WallOnFront.Visible = false;

            LightningChart.View3D.WallOnLeft.GridStrips = WallGridStripYZ.MajorTickStrips;
            LightningChart.View3D.WallOnLeft.Material.AmbientColor = Color.Gray;
            LightningChart.View3D.WallOnLeft.Material.DiffuseColor = Color.White;
            LightningChart.View3D.WallOnLeft.AllowUserInteraction = false;
            LightningChart.View3D.WallOnLeft.Thickness = 1;
            LightningChart.View3D.WallOnLeft.Visible = true;

            LightningChart.View3D.WallOnRight.Visible = false;

            LightningChart.View3D.WallOnTop.Visible = false;

            // The mouse wheel resizes the 3D box instead of zooming the axes, and those resizes go
            // through OnView3DDimensionsChanged with its clamp.
            LightningChart.View3D.ZoomPanOptions.AxisWheelAction = AxisWheelAction.Size;
            // The tertiary button does nothing. The primary button's action is set elsewhere from
            // the owner's active plot action.
            LightningChart.View3D.ZoomPanOptions.DeviceTertiaryButtonAction = UserInteractiveDeviceButtonAction3D.None;

            // Disables the library's object tree timer.
            LightningChart.EnableObjectTreeTimer(false);
        });
    }

    /// <summary>
    /// Applies the current active plot action to the <see cref="LightningChart"/> view's zoom and pan options.
    /// If the active plot action is <c>None</c> or <c>Zoom</c>, it sets the primary mouse button action to zoom in 3D.
    /// If the action is <c>Pan</c>, it sets the primary mouse button action to pan in 3D.
    /// Throws an exception for unsupported actions.
    /// </summary>
    private void ApplyPlotAction()
    {
        InvokeIfRequired(() =>
        {
            // PlotAction.None falls through to the same zoom behaviour as Zoom. Any other value
            // throws, inside the invoked delegate.
            var plotAction = Chart.Owner.ActivePlotAction;

            switch (plotAction)
            {
                case PlotAction.Selection:
                case PlotAction.Zoom:
                    LightningChart.View3D.ZoomPanOptions.DevicePrimaryButtonAction =
                        UserInteractiveDeviceButtonAction3D.ZoomXYZ;
                    break;
                case PlotAction.Panning:
                    LightningChart.View3D.ZoomPanOptions.DevicePrimaryButtonAction =
                        UserInteractiveDeviceButtonAction3D.Pan;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        });
    }

    /// <summary>
    ///     Registers event handlers from the LightningChart 3D view.
    /// </summary>
    private void RegisterLightningChartEvents()
    {
        // Dimension changes are handled at once. Camera changes go only through the delayed
        // wrapper, never through OnView3DCameraViewChanged directly.
        LightningChart.View3D.DimensionsChanged += OnView3DDimensionsChanged;
        LightningChart.View3D.CameraViewChanged += _delayedCameraViewChangedEventHandler;
    }

    /// <summary>
    ///     Unregisters event handlers from the LightningChart 3D view.
    /// </summary>
    private void UnregisterLightningChartEvents()
    {
        LightningChart.View3D.DimensionsChanged -= OnView3DDimensionsChanged;
        LightningChart.View3D.CameraViewChanged -= _delayedCameraViewChangedEventHandler;
    }

    /// <summary>
    ///     Registers events from the view model of the chart's owning plot.
    /// </summary>
    private void RegisterChartOwnerEvents()
    {
        ((Plot.Plot)Chart.Owner).PlotViewModel.ActivePlotActionChanged += OnOwnerActivePlotActionChanged;
    }

    /// <summary>
    ///     Unregisters events from the view model of the chart's owning plot.
    /// </summary>
    private void UnregisterChartOwnerEvents()
    {
        ((Plot.Plot)Chart.Owner).PlotViewModel.ActivePlotActionChanged -= OnOwnerActivePlotActionChanged;
    }

    /// <summary>
    /// Handles changes to the 3D view dimensions and ensures the chart scale adjusts within defined minimum and maximum bounds.
    /// If the width exceeds 1600, it is capped at 1600 with proportional height and depth adjustments.
    /// If the width is below 80, it is increased to 80 with adjusted height and depth.
    /// Finally, updates the underlying <see cref="_waterfallCascadeChart"/> dimensions accordingly.
    /// </summary>
    /// <param name="newWidth">The new width of the 3D View, in plot units.</param>
    /// <param name="newHeight">The new height of the 3D View, in plot units.</param>
    /// <param name="newDepth">The new depth of the 3D View, in plot units.</param>
    /// <param name="view">The <see cref="View3D"/> on which the event occurred.</param>
    /// <param name="chart">The <see cref="LightningChart"/> that presents the dimension event.</param>
    private void OnView3DDimensionsChanged(double newWidth, double newHeight, double newDepth, View3D view,
        LightningChart chart)
    {
        var lgView = LightningChart.View3D;
        // Clamps on the view's current width, not the newWidth argument, and resets the whole box
        // to fixed 2:1:1 sizes instead of scaling the other sides. Example: a width of 2000
        // becomes 1600 x 800 x 800, and a width of 50 becomes 80 x 40 x 40.
        switch (lgView.Dimensions.Width)
        {
            case > 1600:
                // Setting the dimensions here inside their own change handler can raise
                // DimensionsChanged again. That second call sees a width of exactly 1600 or 80,
                // matches no case and only stores the values.
                lgView.Dimensions.Width = 1600;
                lgView.Dimensions.Height = 800;
                lgView.Dimensions.Depth = 800;
                break;

            case < 80:
                lgView.Dimensions.Width = 80;
                lgView.Dimensions.Height = 40;
                lgView.Dimensions.Depth = 40;
                break;
        }

        // Runs on every dimension change, clamped or not, so the chart's stored Dimensions follow
        // the rendered view. The narrowing to float is what the stored type takes.
        _waterfallCascadeChart.Dimensions = new Chart3DDimensions((float)lgView.Dimensions.Width,
            (float)lgView.Dimensions.Height, (float)lgView.Dimensions.Depth);
    }

    /// <summary>
    /// Called when the camera view (orientation and position) of the 3D chart is changed, updating the
    /// <see cref="_waterfallCascadeChart"/> with the new camera view point, ensuring the chart reflects
    /// the current rotation and target state of the camera.
    /// </summary>
    /// <param name="newCameraViewPoint">
    /// The new camera view point containing updated rotation, view distance, and target values.
    /// </param>
    /// <param name="view">The <see cref="View3D"/> instance representing the 3D view being updated.</param>
    /// <param name="chart">The <see cref="LightningChart"/> instance associated with the updated 3D view.</param>
    private void OnView3DCameraViewChanged(Arction.WinForms.Charting.Views.View3D.Camera3D newCameraViewPoint,
        View3D view, LightningChart chart)
    {
        // Receives the delayed camera change and copies it into the chart's stored ViewPoint.
        // Target coordinates are narrowed to float for storage.
        _waterfallCascadeChart.ViewPoint = new Chart3DViewPoint(newCameraViewPoint.RotationX,
            newCameraViewPoint.RotationY, newCameraViewPoint.RotationZ, newCameraViewPoint.ViewDistance,
            (float)newCameraViewPoint.Target.X, (float)newCameraViewPoint.Target.Y, (float)newCameraViewPoint.Target.Z);
    }

    /// <summary>
    /// Called when the active plot action changes in the owner plot.
    /// Updates the zoom/pan behavior of the Lightning 3D chart to match the new plot action.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">The event data.</param>
    private void OnOwnerActivePlotActionChanged(object sender, EventArgs args)
    {
        // Re-applies the mouse mode each time the owner changes tool.
        ApplyPlotAction();
    }
}
