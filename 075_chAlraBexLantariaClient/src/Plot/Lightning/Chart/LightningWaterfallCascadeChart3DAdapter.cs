using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Views.View3D;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning;
using System.Windows.Forms;

// ReSharper disable InlineOutVariableDeclaration

namespace ch.AlraBex.Lantaria.Client.Plot.Lightning.Chart
{
	/// <summary>
	/// Lightning chart view of a cartesian waterfall and cascade 3D chart.
	/// </summary>
	internal sealed class LightningWaterfallCascadeChart3DAdapter : LightningCartesian3DChartAdapter
	{
		#region Constants

		/// <summary>
		/// Zoom is kept between 0.5 and 10 times the base size of 160 × 80 × 80, i.e. an X size
		/// between 80 and 1600.
		/// </summary>
		private const int MAX_ZOOM_FACTOR = 10;
		private const float MIN_ZOOM_FACTOR = 0.5f;

		#endregion

		#region Fields

		private readonly WaterfallCascadeChart _waterfallCascadeChart;
		private readonly View3D.CameraViewChangedHandler _delayedCameraViewChangedEventHandler;

		/// <summary>
		/// 100 ms delay for camera notices, so rotating with the mouse doesn't push a new view
		/// point to the model on every frame.
		/// </summary>
		private readonly TimeSpan _eventDelay = new TimeSpan(0, 0, 0, 0, 100);

		#endregion

		/// <summary>
		/// Creates a new <see cref="LightningWaterfallCascadeChart3DAdapter"/>.
		/// </summary>
		/// <param name="waterfallCascadeChart">Owner of the wrapper.</param>
		public LightningWaterfallCascadeChart3DAdapter(WaterfallCascadeChart waterfallCascadeChart)
			: base(waterfallCascadeChart)
		{
			_waterfallCascadeChart = waterfallCascadeChart;

			// The chart must exist before the delayed handler is created and the events below are
			// hooked to it.
			InitializeLightningChart();

			// The same handler instance is kept in a field so that Dispose can remove exactly the
			// delegate that was added.
			_delayedCameraViewChangedEventHandler =
				LightningEventsHelper.CreateDelayedCameraViewChangeEventHandler(
					OnView3DCameraViewChanged, _eventDelay);

			RegisterLightningChartEvents();
			RegisterChartOwnerEvents();
		}

		#region IDisposable implementation

		/// <summary>
		/// Events are removed before base disposal, which may tear down the LightningChart they are
		/// attached to.
		/// </summary>
		public override void Dispose()
		{
			UnregisterChartOwnerEvents();
			UnregisterLightningChartEvents();

			base.Dispose();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Initialize the lightning chart.
		/// </summary>
		private void InitializeLightningChart()
		{
			// Creating controls must happen on the UI thread.
			InvokeIfRequired(() =>
			                 	{

			                 		var lightningChart = new Arction.WinForms.Charting.LightningChartUltimate
			                 		                     	{
			                 		                     		ActiveView = ActiveView.View3D,
			                 		                     		Background =
			                 		                     			{
			                 		                     				GradientColor = System.Drawing.Color.Transparent,
			                 		                     				Color = System.Drawing.Color.Transparent,
			                 		                     				GradientFill = GradientFill.Solid
			                 		                     			},
			                 		                     		ColorTheme = ColorTheme.LightGray,
			                 		                     		Dock = System.Windows.Forms.DockStyle.Fill,
			                 		                     		Name = "WaterfallCascadeChart"
			                 		                     	};

			                 		// The chart gets a parent panel that is not docked and is
			                 		// anchored on all sides, so it keeps its distance to each edge
			                 		// when the panel is resized.
			                 		lightningChart.Parent = new Panel
			                 		                        	{
			                 		                        		Dock = DockStyle.None,
			                 		                        		Anchor = AnchorStyles.Top | AnchorStyles.Bottom |
			                 		                        		         AnchorStyles.Left | AnchorStyles.Right
			                 		                        	};

			                 		lightningChart.RenderOptions.FontsQuality = FontsRenderingQuality.High;


			                 		lightningChart.Title.Visible = false;

			                 		#region 3D - Settings

			                 		// set camera to orthographic projection
			                 		var camera = lightningChart.View3D.Camera;
			                 		// Orthographic projection, then the camera and the size are
			                 		// restored from the chart model so the view matches its saved
			                 		// state.
			                 		camera.OrthographicCamera = true;
			                 		camera.RotationX = _waterfallCascadeChart.ViewPoint.RotationX;
			                 		camera.RotationY = _waterfallCascadeChart.ViewPoint.RotationY;
			                 		camera.RotationZ = _waterfallCascadeChart.ViewPoint.RotationZ;
			                 		camera.Target.X = _waterfallCascadeChart.ViewPoint.TargetX;
			                 		camera.Target.Y = _waterfallCascadeChart.ViewPoint.TargetY;
			                 		camera.Target.Z = _waterfallCascadeChart.ViewPoint.TargetZ;

			                 		lightningChart.View3D.ClipContents = true;

			                 		// Set chart dimensions
			                 		lightningChart.View3D.Dimensions.X = _waterfallCascadeChart.Dimensions.X;
			                 		lightningChart.View3D.Dimensions.Y = _waterfallCascadeChart.Dimensions.Y;
			                 		lightningChart.View3D.Dimensions.Z = _waterfallCascadeChart.Dimensions.Z;

			                 		// disable legend box
			                 		lightningChart.View3D.LegendBox.Visible = false;

			                 		lightningChart.View3D.WallOnBack.GridStrips = WallGridStripXY.NoGrid;
			                 		lightningChart.View3D.WallOnBack.Material.AmbientColor = System.Drawing.Color.Gray;
			                 		lightningChart.View3D.WallOnBack.Material.DiffuseColor = System.Drawing.Color.White;
			                 		lightningChart.View3D.WallOnBack.MouseInteraction = false;
			                 		lightningChart.View3D.WallOnBack.Thickness = 1;
			                 		lightningChart.View3D.WallOnBack.Visible = true;
			                 		lightningChart.View3D.WallOnBottom.GridStrips = WallGridStripXZ.NoGrid;
			                 		lightningChart.View3D.WallOnBottom.Material.AmbientColor = System.Drawing.Color.Gray;
			                 		lightningChart.View3D.WallOnBottom.Material.DiffuseColor = System.Drawing.Color.White;
			                 		lightningChart.View3D.WallOnBottom.MouseInteraction = false;
			                 		lightningChart.View3D.WallOnBottom.Thickness = 1;
			                 		lightningChart.View3D.WallOnBottom.Visible = true;
			                 		lightningChart.View3D.WallOnFront.Visible = false;
			                 		lightningChart.View3D.WallOnLeft.GridStrips = WallGridStripYZ.NoGrid;
			                 		lightningChart.View3D.WallOnLeft.Material.AmbientColor = System.Drawing.Color.Gray;
			                 		lightningChart.View3D.WallOnLeft.Material.DiffuseColor = System.Drawing.Color.White;
			                 		lightningChart.View3D.WallOnLeft.MouseInteraction = false;
			                 		lightningChart.View3D.WallOnLeft.Thickness = 1;
			                 		lightningChart.View3D.WallOnLeft.Visible = true;
			                 		lightningChart.View3D.WallOnRight.Visible = false;
			                 		lightningChart.View3D.WallOnTop.Visible = false;

			                 		// Zoom : Default all axes
			                 		lightningChart.View3D.ZoomPanOptions.AxisMouseWheelAction = AxisMouseWheelAction.Zoom;
			                 		// No Pan should be set to middle button
			                 		lightningChart.View3D.ZoomPanOptions.MiddleMouseButtonAction = MouseButtonAction3D.None;

			                 		#endregion

			                 		LightningChart = lightningChart;

			                 		// Turns off LightningChart's object tree timer.
			                 		LightningChart.EnableObjectTreeTimer(false);
			                 	});
		}

		/// <summary>
		/// Apply the current plot action on the chart.
		/// </summary>
		private void ApplyPlotAction()
		{
			// Sets which drag the left mouse button performs; any other action throws.
			InvokeIfRequired(() =>
			                 	{
			                 		switch (Chart.Owner.ActivePlotAction)
			                 		{
			                 			case PlotAction.Zoom:
			                 			case PlotAction.ZoomPan:
			                 				{
			                 					// mouse button action for zooming or panning, default: left button = pan
			                 					LightningChart.View3D.ZoomPanOptions.LeftMouseButtonAction = MouseButtonAction3D.Pan;
			                 					break;
			                 				}
			                 			case PlotAction.Rotate:
			                 				{
			                 					// mouse button action for rotating: left button = rotate
			                 					LightningChart.View3D.ZoomPanOptions.LeftMouseButtonAction = MouseButtonAction3D.Rotate;
			                 					break;
			                 				}
			                 			default:
			                 				throw new ArgumentOutOfRangeException();
			                 		}


			                 	});
		}

		/// <summary>
		/// Register events of the lightning chart.
		/// </summary>
		private void RegisterLightningChartEvents()
		{
			LightningChart.View3D.DimensionsChanged += OnView3DDimensionsChanged;

			LightningChart.View3D.CameraViewChanged += _delayedCameraViewChangedEventHandler;
		}

		/// <summary>
		/// Unregister events of the lightning chart.
		/// </summary>
		private void UnregisterLightningChartEvents()
		{
			LightningChart.View3D.DimensionsChanged -= OnView3DDimensionsChanged;

			LightningChart.View3D.CameraViewChanged -= _delayedCameraViewChangedEventHandler;
		}

		/// <summary>
		/// Register events on the owner of the chart: 
		/// <see cref="PlotViewModel.ActivePlotActionChanged"/>.
		/// </summary>
		private void RegisterChartOwnerEvents()
		{
			((global::ch.AlraBex.Lantaria.Client.Plot.Plot) Chart.Owner).PlotViewModel.ActivePlotActionChanged +=
				OnOwnerActivePlotActionChanged;
		}

		/// <summary>
		/// Unregister events on the owner of the chart <see cref="PlotViewModel.ActivePlotActionChanged"/>.
		/// </summary>
		private void UnregisterChartOwnerEvents()
		{
			((global::ch.AlraBex.Lantaria.Client.Plot.Plot) Chart.Owner).PlotViewModel.ActivePlotActionChanged -=
				OnOwnerActivePlotActionChanged;
		}

		#endregion



		#region Event handling


		/// <summary>
		/// Handles the dimensions changed event of the chart. Keeps zooming
		/// in a reasonable range.
		/// </summary>
		/// <param name="newWidth">The new width of the 3D chart.</param>
		/// <param name="newHeight">The new height of the 3D chart.</param>
		/// <param name="newDepth">The new depth of the 3D chart.</param>
		/// <param name="view">View that caused the event.</param>
		/// <param name="chart">Chart given in the native event.</param>
		private void OnView3DDimensionsChanged(double newWidth, double newHeight, double newDepth, View3D view,
		                                       LightningChartUltimate chart)
		{

			// generate new dimensions with zoom
			var lightningChart3DView = LightningChart.View3D;

			// check max zoom here and modify camera if zoom value is exceeded
			if (lightningChart3DView.Dimensions.X > MAX_ZOOM_FACTOR * 160)
			{
				// Exceeding the maximum resets all three sides to 1600 × 800 × 800, keeping the
				// 2:1:1 ratio. Setting them may raise this event again, and the sizes then are
				// already within the limits.
				lightningChart3DView.Dimensions.X = (float)(MAX_ZOOM_FACTOR * 160);
				lightningChart3DView.Dimensions.Y = (float)(MAX_ZOOM_FACTOR * 80);
				lightningChart3DView.Dimensions.Z = (float)(MAX_ZOOM_FACTOR * 80);
			}
				// check min zoom here and modify camera if zoom value is exceeded
			else if (lightningChart3DView.Dimensions.X < MIN_ZOOM_FACTOR * 160)
			{
				// Below the minimum the sides become 80 × 40 × 40.
				lightningChart3DView.Dimensions.X = (float)(MIN_ZOOM_FACTOR * 160);
				lightningChart3DView.Dimensions.Y = (float)(MIN_ZOOM_FACTOR * 80);
				lightningChart3DView.Dimensions.Z = (float)(MIN_ZOOM_FACTOR * 80);
			}


			// The possibly clamped size is written back to the model, so the saved size stays
			// within the zoom limits.
			_waterfallCascadeChart.Dimensions = new Chart3DDimensions(lightningChart3DView.Dimensions.X,
			                                                          lightningChart3DView.Dimensions.Y,
			                                                          lightningChart3DView.Dimensions.Z);
		}

		/// <summary>
		/// Handles the camera view changed event of the chart.
		/// </summary>
		/// <param name="newCameraViewPoint">The new camera view point.</param>
		/// <param name="view">View that caused the event.</param>
		/// <param name="chart">Chart given in the native event.</param>
		private void OnView3DCameraViewChanged(Camera3D newCameraViewPoint, View3D view,
		                                       LightningChartUltimate chart)
		{
			// Called through the delayed handler, so the model receives the camera state after the
			// delay.
			_waterfallCascadeChart.ViewPoint = new Chart3DViewPoint(
				newCameraViewPoint.RotationX,
				newCameraViewPoint.RotationY,
				newCameraViewPoint.RotationZ,
				newCameraViewPoint.Target.X,
				newCameraViewPoint.Target.Y,
				newCameraViewPoint.Target.Z);
		}

		/// <summary>
		/// Handles the active plot action changed event of <see cref="Chart"/> system.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="args">Parameters of the event;</param>
		private void OnOwnerActivePlotActionChanged(object sender, EventArgs args)
		{
			ApplyPlotAction();
		}

		#endregion


	}
}
