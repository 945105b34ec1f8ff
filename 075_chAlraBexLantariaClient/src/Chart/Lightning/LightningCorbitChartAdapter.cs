/*
 * Shows a CorbitChart as a LightningChart 3D view and keeps the two in sync. The constructor
 * builds the chart, a black line along the Z axis at x = 0, y = 0, and two image rectangles: the
 * rotation direction icon with its abbreviation, and an optional machine reference direction text.
 * Camera and dimension changes in the chart are written back to the CorbitChart's ViewPoint and
 * Dimensions, and changes to its rotation direction or machine reference rebuild the images. Axis
 * range and dimension changes move the line and images, and the owner plot's active action sets
 * what the primary mouse button does. Dispose unsubscribes every handler the constructor
 * registers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Series3D;
using Arction.WinForms.Charting.Views.View3D;

using ch.AlraBex.Lantaria.Client.Plot.Lightning;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
	/// <summary>
	/// Adds the Corbit overlays and the two-way camera and dimension sync on top of the Cartesian
	/// 3D adapter base.
	/// </summary>
	public class LightningCorbitChartAdapter : LightningCartesian3DChartAdapter
	{
		/// <summary>
		/// Source and sink of view state: it seeds the camera and dimensions, and it receives them
		/// back when the user changes the view.
		/// </summary>
		private readonly CorbitChart _corbitChart;

		#region Chart components

		/// <summary>
		/// Two-point line whose Z ends follow the Z axis range, so it always spans the visible
		/// depth.
		/// </summary>
		private PointLineSeries3D _centerLineSeries;
		/// <summary>
		/// Created on first use and kept; later rotation direction changes only swap its image.
		/// </summary>
		private Rectangle3D _rotationDirectionImageRectangle;
		/// <summary>
		/// Exists only while the machine reference text is non-empty and is disposed and nulled
		/// when the text is cleared, so every update must check it for null.
		/// </summary>
		private Rectangle3D _machineReferenceDirectionRectangle;

		#endregion

		#region Fonts & style

		private const int MAX_ZOOM_FACTOR = 10;
		private const float MIN_ZOOM_FACTOR = 0.5f;
		/// <summary>
		/// Share of the view width, and of the X axis range, taken by the rotation direction image;
		/// it also scales the machine reference text.
		/// </summary>
		private const double ROTATION_DIRECTION_IMAGE_RELATIVE_WIDTH = 0.2;
		private const float FONT_SIZE = 64;
		private readonly FontFamily _fontFamily;
		/// <summary>
		/// One 64 pt font shared by both image builders, so the two texts have the same pixel
		/// height and can be scaled relative to each other.
		/// </summary>
		private readonly Font _font;

		#endregion

		/// <summary>
		/// Kept in a field because the same delegate instance must be passed to both += and -= for
		/// the unsubscribe in Dispose to take effect.
		/// </summary>
		private readonly View3D.CameraViewChangedHandler _delayedCameraViewChangedEventHandler;
		private readonly TimeSpan _eventDelay = new(0, 0, 0, 0, 100);

		public LightningCorbitChartAdapter(CorbitChart corbitChart)
			: base(corbitChart)
		{
			// Order matters: the chart must exist before the series and rectangles are attached to
			// its View3D, the center line is created with zero points and then stretched to the
			// current Z range, and events are hooked last so the setup itself raises no handlers.
			_corbitChart = corbitChart;
			_fontFamily = new FontFamily("Arial");
			_font = new Font(_fontFamily, FONT_SIZE);
			InitializeLightningChart();
			InitializeCenterLineSeries();
			InitializeAndUpdateCustomImages(true, true);
			var zAxis = LightningChart.View3D.ZAxisPrimary3D;
			UpdateCenterLine(zAxis.Minimum, zAxis.Maximum);
			// Wraps OnView3DCameraViewChanged together with the 100 ms delay in _eventDelay.
			_delayedCameraViewChangedEventHandler = LightningEventsHelper.CreateDelayedCameraViewChangeEventHandler(
				OnView3DCameraViewChanged, _eventDelay);
			RegisterLightningChartEvents();
			RegisterCorbitChartEvents();
			RegisterChartOwnerEvents();
		}

		/// <summary>
		/// Height available for the plot area, e.g. 600 px chart with 20 and 30 px top and bottom
		/// margins gives 550; 0 while the chart or its view is not yet there.
		/// </summary>
		public override int GetViewHeight()
		{
			if (null == LightningChart?.View3D)
			{
				return 0;
			}
			return LightningChart.Height - LightningChart.View3D.Margins.Top - LightningChart.View3D.Margins.Bottom;
		}

		public override void Dispose()
		{
			// Handlers are removed before the font and base are disposed.
			UnregisterLightningChartEvents();
			UnregisterCorbitChartEvents();
			UnregisterChartOwnerEvents();
			_rotationDirectionImageRectangle = null;
			_font.Dispose();
			_fontFamily.Dispose();
			base.Dispose();
		}

		private void InitializeLightningChart()
		{
			InvokeIfRequired(() =>
			{
				// The chart is placed in a new undocked panel that is anchored on all sides and
				// fills it.
				var lightningChart = new LightningChart
				{
					ActiveView = ActiveView.View3D,
					Background =
					{
						GradientColor = Color.Transparent,
						Color = Color.Transparent,
						GradientFill = GradientFill.Solid
					},
					ColorTheme = ColorTheme.Light,
					Dock = DockStyle.Fill,
					Name = "BaseChart",
					Parent = new Panel
					{
						Dock = DockStyle.None,
						Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom
					}
				};
				lightningChart.RenderOptions.FontsQuality = FontsRenderingQuality.Graphics;
				lightningChart.Title.Visible = false;
				lightningChart.View3D.Camera.Projection = ProjectionType.Orthogonal;
				// The camera and the box dimensions are restored from the values the CorbitChart
				// stored on the last user change.
				lightningChart.View3D.Camera.RotationX = _corbitChart.ViewPoint.RotationX;
				lightningChart.View3D.Camera.RotationY = _corbitChart.ViewPoint.RotationY;
				lightningChart.View3D.Camera.RotationZ = _corbitChart.ViewPoint.RotationZ;
				lightningChart.View3D.Camera.ViewDistance = _corbitChart.ViewPoint.ViewDistance;
				lightningChart.View3D.Camera.Target.X = _corbitChart.ViewPoint.TargetX;
				lightningChart.View3D.Camera.Target.Y = _corbitChart.ViewPoint.TargetY;
				lightningChart.View3D.Camera.Target.Z = _corbitChart.ViewPoint.TargetZ;
				lightningChart.View3D.ClipContents = true;
				lightningChart.View3D.Dimensions.Width = _corbitChart.Dimensions.X;
				lightningChart.View3D.Dimensions.Height = _corbitChart.Dimensions.Y;
				lightningChart.View3D.Dimensions.Depth = _corbitChart.Dimensions.Z;
				lightningChart.View3D.LegendBox.Visible = false;
				// Only the back, bottom and left walls are shown, as gray and white planes without
				// grid strips that the user cannot select.
				lightningChart.View3D.WallOnBack.GridStrips = WallGridStripXY.None;
				lightningChart.View3D.WallOnBack.Material.AmbientColor = Color.Gray;
				lightningChart.View3D.WallOnBack.Material.DiffuseColor = Color.White;
				lightningChart.View3D.WallOnBack.AllowUserInteraction = false;
				lightningChart.View3D.WallOnBack.Thickness = 1.0;
				lightningChart.View3D.WallOnBack.Visible = true;
				lightningChart.View3D.WallOnBottom.GridStrips = WallGridStripXZ.None;
				lightningChart.View3D.WallOnBottom.Material.AmbientColor = Color.Gray;
				lightningChart.View3D.WallOnBottom.Material.DiffuseColor = Color.White;
				lightningChart.View3D.WallOnBottom.AllowUserInteraction = false;
				lightningChart.View3D.WallOnBottom.Thickness = 1.0;
				lightningChart.View3D.WallOnBottom.Visible = true;
				lightningChart.View3D.WallOnFront.Visible = false;
				lightningChart.View3D.WallOnLeft.GridStrips = WallGridStripYZ.None;
				lightningChart.View3D.WallOnLeft.Material.AmbientColor = Color.Gray;
				lightningChart.View3D.WallOnLeft.Material.DiffuseColor = Color.White;
				lightningChart.View3D.WallOnLeft.AllowUserInteraction = false;
				lightningChart.View3D.WallOnLeft.Thickness = 1.0;
				lightningChart.View3D.WallOnLeft.Visible = true;
				lightningChart.View3D.WallOnRight.Visible = false;
				lightningChart.View3D.WallOnTop.Visible = false;
				lightningChart.View3D.ZoomPanOptions.AxisWheelAction = AxisWheelAction.ZoomAroundMouseCursor;
				// The middle button always zooms and pans; the primary button is set later by
				// ApplyPlotAction.
				lightningChart.View3D.ZoomPanOptions.DeviceTertiaryButtonAction = UserInteractiveDeviceButtonAction3D.ZoomPan;
				LightningChart = lightningChart;
				LightningChart.EnableObjectTreeTimer(false);
			});
		}

		private void InitializeCenterLineSeries()
		{
			InvokeIfRequired(() =>
			{
				_centerLineSeries = new PointLineSeries3D(LightningChart.View3D,
					Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary)
				{
					LineVisible = true,
					LineStyle =
					{
						AntiAliasing = LineAntialias.General,
						LineOptimization = LineOptimization.Precision,
						Color = Color.Black
					},
					PointsVisible = false,
					Highlight = Highlight.Off,
					PointsOptimization = PointsRenderOptimization3D.NoOptimization,
					ShowInLegendBox = false
				};
				LightningChart.View3D.PointLineSeries3D.Add(_centerLineSeries);
				// Two placeholder points at the origin, so Points[0] and Points[1] exist before
				// UpdateCenterLine writes their Z values.
				_centerLineSeries.AddPoints(
				[
					new SeriesPoint3D(0.0, 0.0, 0.0),
					new SeriesPoint3D(0.0, 0.0, 0.0)
				], false);
			});
		}

		private void InitializeRotationDirection(String text, Image image)
		{
			InvokeIfRequired(() =>
			{
				// Builds the rectangle only once; on later calls the existing one keeps its
				// placement and just gets a new image.
				if (null == this._rotationDirectionImageRectangle)
				{
					this._rotationDirectionImageRectangle = new Rectangle3D(LightningChart.View3D,
						Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary)
					{
						Fill =
						{
							UseImage = true,
							Material = { AmbientColor = Color.Black, SpecularColor = Color.Black },
							Layout = FillLayout.Stretch
						},
						AllowUserInteraction = false
					};
					// Same 270, 0, 0 rotation as the machine reference rectangle, so both images
					// lie in the same plane.
					this._rotationDirectionImageRectangle.Rotation.SetValues(270, 0, 0);
					LightningChart.View3D.Rectangles.Add(this._rotationDirectionImageRectangle);
				}
				this._rotationDirectionImageRectangle.Fill.Image = this.CreateRotationDirectionMergedImage(text, image);
			});
		}

		private void InitializeMachineReferenceDirection(String text)
		{
			InvokeIfRequired(() =>
			{
				// An empty or null text removes the overlay altogether instead of drawing a blank
				// image.
				if (string.IsNullOrEmpty(text))
				{
					if (this._machineReferenceDirectionRectangle != null)
					{
						LightningChart.View3D.Rectangles.Remove(this._machineReferenceDirectionRectangle);
						this._machineReferenceDirectionRectangle.Dispose();
						this._machineReferenceDirectionRectangle = null;
					}
				}
				else
				{
					if (null == this._machineReferenceDirectionRectangle)
					{
						this._machineReferenceDirectionRectangle = new Rectangle3D(LightningChart.View3D,
							Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary)
						{
							Fill =
							{
								UseImage = true,
								Material = { AmbientColor = Color.Black, SpecularColor = Color.Black },
								Layout = FillLayout.Stretch
							},
							AllowUserInteraction = false
						};
						this._machineReferenceDirectionRectangle.Rotation.SetValues(270, 0, 0);
						LightningChart.View3D.Rectangles.Add(this._machineReferenceDirectionRectangle);
					}
					this._machineReferenceDirectionRectangle.Fill.Image = this.CreateMachineReferenceDirectionImage(text);
				}
			});
		}

		/// <summary>
		/// Sizes the rotation image to 20% of the view width, keeping the bitmap's aspect ratio,
		/// and centers it near the X max, Y max corner. Example: width 100, bitmap 600 x 200 (ratio
		/// 3) gives a 20 x 6.67 rectangle; with X and Y axes 0..10 the center is at x = 10 - 10 *
		/// 0.2 / 2 = 9 and y = 10 - 10 * 0.2 / 6 = 9.67.
		/// </summary>
		private void UpdateRotationDirection()
		{
			if (null == this._rotationDirectionImageRectangle)
			{
				return;
			}
			var view = LightningChart.View3D;
			var xMin = view.XAxisPrimary3D.Minimum;
			var xMax = view.XAxisPrimary3D.Maximum;
			var yMin = view.YAxisPrimary3D.Minimum;
			var yMax = view.YAxisPrimary3D.Maximum;
			var zMin = view.ZAxisPrimary3D.Minimum;
			var zMax = view.ZAxisPrimary3D.Maximum;
			var width = view.Dimensions.Width;
			var bitmap = this._rotationDirectionImageRectangle.Fill.Image;
			var bitmapAspectRatio = (double)bitmap.Width / bitmap.Height;
			var rectangleWidth = width * ROTATION_DIRECTION_IMAGE_RELATIVE_WIDTH;
			var rectangleHeight = rectangleWidth / bitmapAspectRatio;
			this._rotationDirectionImageRectangle.Size.SetValues(rectangleWidth, rectangleHeight);
			var rectangleX = xMax - ((xMax - xMin) * ROTATION_DIRECTION_IMAGE_RELATIVE_WIDTH / 2);
			var rectangleY = yMax - ((yMax - yMin) * (ROTATION_DIRECTION_IMAGE_RELATIVE_WIDTH / (2 * bitmapAspectRatio)));
			// The image sits 1% inside the Z end that is at the front: the minimum when the axis
			// is reversed, else the maximum; with Z 0..10 not reversed that is 9.9.
			var rectangleZ = view.ZAxisPrimary3D.Reversed
				? zMin + ((zMax - zMin) * 0.01)
				: zMax - ((zMax - zMin) * 0.01);
			this._rotationDirectionImageRectangle.Center.SetValues(rectangleX, rectangleY, rectangleZ);
		}

		/// <summary>
		/// Reads the rotation rectangle's image and center, so it needs UpdateRotationDirection to
		/// have run at least once and the rotation rectangle to exist.
		/// </summary>
		private void UpdateMachineReferenceDirection()
		{
			if (null == this._machineReferenceDirectionRectangle)
			{
				return;
			}
			var view = LightningChart.View3D;
			var xMin = view.XAxisPrimary3D.Minimum;
			var xMax = view.XAxisPrimary3D.Maximum;
			var zMin = view.ZAxisPrimary3D.Minimum;
			var zMax = view.ZAxisPrimary3D.Maximum;
			var width = view.Dimensions.Width;
			var bitmap = this._machineReferenceDirectionRectangle.Fill.Image;
			var bitmapAspectRatio = (double)bitmap.Width / bitmap.Height;
			var rotationDirectionRectangleSize = this._rotationDirectionImageRectangle.Fill.Image;
			// Scales by pixel width relative to the rotation image so both texts, drawn with the
			// same font, come out the same size. Example: a 300 px wide text against a 600 px
			// rotation image gives 0.2 * 300 / 600 = 0.1, i.e. 10% of the view width.
			var rectangleFontRelatedSize = ROTATION_DIRECTION_IMAGE_RELATIVE_WIDTH * bitmap.Width / rotationDirectionRectangleSize.Width;
			var rectangleWidth = width * rectangleFontRelatedSize;
			var rectangleHeight = rectangleWidth / bitmapAspectRatio;
			this._machineReferenceDirectionRectangle.Size.SetValues(rectangleWidth, rectangleHeight);
			// Centered on the X range, at the same height as the rotation image and with the same
			// 1% Z inset.
			var rectangleX = (xMax + xMin) / 2;
			var rectangleY = this._rotationDirectionImageRectangle.Center.Y;
			var rectangleZ = view.ZAxisPrimary3D.Reversed
				? zMin + ((zMax - zMin) * 0.01)
				: zMax - ((zMax - zMin) * 0.01);
			this._machineReferenceDirectionRectangle.Center.SetValues(rectangleX, rectangleY, rectangleZ);
		}

		/// <summary>
		/// CCW_QuatenorStyle shares the CCW image and text. Any other value throws.
		/// </summary>
		private void GetRotationDirectionInfo(out Image image, out string abbreviation)
		{
			// Picks the high-resolution icon and the localized abbreviation for clockwise or
			// counterclockwise; any other value raises NotSupportedException, which reaches the
			// caller after EndUpdate has run.
			switch (_corbitChart.RotationDirection)
			{
				case RotationDirection.Clockwise:
					image = Plot.Properties.Resources.CW_HighResolution;
					abbreviation = Plot.Properties.Resources.CW;
					break;
				case RotationDirection.CounterClockwise:
					image = Plot.Properties.Resources.CCW_HighResolution;
					abbreviation = Plot.Properties.Resources.CCW;
					break;
				default:
					throw new NotSupportedException(
						"Unknown rotation direction " + _corbitChart.RotationDirection.GetLocalizedString());
			}
		}

		private Image CreateRotationDirectionMergedImage(string text, Image image)
		{
			SizeF stringSize;
			// A 1 x 1 bitmap supplies a Graphics to measure the text before the real bitmap is
			// sized.
			using (var bitmap = new Bitmap(1, 1))
			{
				using (var g = Graphics.FromImage(bitmap))
				{
					stringSize = g.MeasureString(text, _font);
				}
			}
			var finalWidth = (int)stringSize.Width;
			var finalHeight = (int)stringSize.Height;
			// Text on the left, icon on the right; the height is the icon's, and the text is
			// centered vertically, e.g. a 200 px icon and 100 px text put the text at y = 50.
			var mergedImage = new Bitmap(finalWidth + image.Width, image.Height);
			using (var g = Graphics.FromImage(mergedImage))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.DrawString(text, _font, Brushes.Black, 0, (image.Height - finalHeight) / 2.0F);
				g.DrawImage(image, finalWidth, 0, image.Width, image.Height);
				g.Flush();
				g.Save();
			}
			return mergedImage;
		}

		private Image CreateMachineReferenceDirectionImage(string text)
		{
			SizeF stringSize;
			using (var bitmap = new Bitmap(1, 1))
			{
				using (var g = Graphics.FromImage(bitmap))
				{
					stringSize = g.MeasureString(text, _font);
				}
			}
			// The bitmap is exactly the measured text size, truncated to whole pixels, with the
			// text drawn at its top left corner.
			var finalWidth = (int)stringSize.Width;
			var finalHeight = (int)stringSize.Height;
			var mergedImage = new Bitmap(finalWidth, finalHeight);
			using (var g = Graphics.FromImage(mergedImage))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.DrawString(text, _font, Brushes.Black, 0, 0);
				g.Flush();
				g.Save();
			}
			return mergedImage;
		}

		/// <summary>
		/// The flags let each CorbitChart event rebuild only its own image. Rotation is handled
		/// first because the machine reference placement reads the rotation rectangle; BeginUpdate
		/// and EndUpdate are paired in finally so a throw does not leave the chart in update mode.
		/// </summary>
		private void InitializeAndUpdateCustomImages(bool treatMachineReference, bool treatRotationDirection)
		{
			if (null == _corbitChart)
			{
				return;
			}
			LightningChart.BeginUpdate();
			try
			{
				if (treatRotationDirection)
				{
					GetRotationDirectionInfo(out var image, out var label);
					InitializeRotationDirection(label, image);
					UpdateRotationDirection();
				}

				if (treatMachineReference)
				{
					InitializeMachineReferenceDirection(_corbitChart.MachineReferenceDirection);
					UpdateMachineReferenceDirection();
				}
			}
			finally
			{
				LightningChart.EndUpdate();
			}
		}

		/// <summary>
		/// Moves only the Z of the two ends, so the line stays on x = 0, y = 0 and runs from zMin
		/// to zMax.
		/// </summary>
		private void UpdateCenterLine(double zMin, double zMax)
		{
			InvokeIfRequired(() =>
			{
				try
				{
					BeginUpdate();
					_centerLineSeries.Points[0].Z = zMin;
					_centerLineSeries.Points[1].Z = zMax;
				}
				finally
				{
					EndUpdate();
				}
			});
		}

		private void ApplyPlotAction()
		{
			InvokeIfRequired(() =>
			{
				// Maps the owner's plot action onto the primary mouse button; an action other than
				// panning or zoom raises ArgumentOutOfRangeException inside the invoked delegate.
				switch (this.Chart.Owner.ActivePlotAction)
				{
					case Plot.PlotAction.Panning:
						LightningChart.View3D.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction3D.Pan;
						return;
					case Plot.PlotAction.Zoom:
						LightningChart.View3D.ZoomPanOptions.DevicePrimaryButtonAction = UserInteractiveDeviceButtonAction3D.Zoom;
						return;
					default:
						throw new ArgumentOutOfRangeException();
				}
			});
		}

		#region Event registration

		private void RegisterCorbitChartEvents()
		{
			_corbitChart.MachineReferenceDirectionChanged += OnCorbitChartMachineReferenceDirectionChanged;
			_corbitChart.RotationDirectionChanged += OnCorbitChartRotationDirectionChanged;
		}

		private void UnregisterCorbitChartEvents()
		{
			_corbitChart.MachineReferenceDirectionChanged -= OnCorbitChartMachineReferenceDirectionChanged;
			_corbitChart.RotationDirectionChanged -= OnCorbitChartRotationDirectionChanged;
		}

		private void RegisterLightningChartEvents()
		{
			LightningChart.View3D.DimensionsChanged += OnView3DDimensionsChanged;
			LightningChart.View3D.CameraViewChanged += _delayedCameraViewChangedEventHandler;
			LightningChart.View3D.XAxisPrimary3D.RangeChanged += OnXAxisRangeChanged;
			LightningChart.View3D.YAxisPrimary3D.RangeChanged += OnYAxisRangeChanged;
			LightningChart.View3D.ZAxisPrimary3D.RangeChanged += OnZAxisRangeChanged;
		}

		private void UnregisterLightningChartEvents()
		{
			LightningChart.View3D.DimensionsChanged -= OnView3DDimensionsChanged;
			LightningChart.View3D.CameraViewChanged -= _delayedCameraViewChangedEventHandler;
			LightningChart.View3D.XAxisPrimary3D.RangeChanged -= OnXAxisRangeChanged;
			LightningChart.View3D.YAxisPrimary3D.RangeChanged -= OnYAxisRangeChanged;
			LightningChart.View3D.ZAxisPrimary3D.RangeChanged -= OnZAxisRangeChanged;
		}

		private void RegisterChartOwnerEvents()
		{
// ReSharper disable PossibleNullReferenceException
			((Plot.Plot)Chart.Owner).PlotViewModel.ActivePlotActionChanged += OnOwnerActivePlotActionChanged;
// ReSharper restore PossibleNullReferenceException
		}

		private void UnregisterChartOwnerEvents()
		{
// ReSharper disable PossibleNullReferenceException
			((Plot.Plot)Chart.Owner).PlotViewModel.ActivePlotActionChanged -= OnOwnerActivePlotActionChanged;
// ReSharper restore PossibleNullReferenceException
		}

		#endregion

		#region Event handlers

		private void OnView3DDimensionsChanged(double newWidth, double newHeight, double newDepth, View3D view, LightningChart chart)
		{
			var lightningView3D = LightningChart.View3D;
			// Clamps the box width to 50..1000; when a clamp applies, height and depth are set to
			// that same value, so e.g. a width of 1200 becomes a 1000 x 1000 x 1000 box.
			if (lightningView3D.Dimensions.Width > 1000)
			{
				lightningView3D.Dimensions.Width = 1000;
				lightningView3D.Dimensions.Height = 1000;
				lightningView3D.Dimensions.Depth = 1000;
			}
			else if (lightningView3D.Dimensions.Width < 50)
			{
				lightningView3D.Dimensions.Width = 50;
				lightningView3D.Dimensions.Height = 50;
				lightningView3D.Dimensions.Depth = 50;
			}
			UpdateMachineReferenceDirection();
			UpdateRotationDirection();
			// The dimensions are written back only after clamping, so the CorbitChart never stores
			// a width outside 50..1000.
			_corbitChart.Dimensions =
				new Chart3DDimensions(
					(float)lightningView3D.Dimensions.Width,
					(float)lightningView3D.Dimensions.Height,
					(float)lightningView3D.Dimensions.Depth);
		}

		private void OnView3DCameraViewChanged(Camera3D newCameraViewPoint, View3D view, LightningChart chart)
		{
			// Camera state is copied back so the next chart built for this CorbitChart starts from
			// the same view; the target coordinates are narrowed to float.
			_corbitChart.ViewPoint = new Chart3DViewPoint(
				newCameraViewPoint.RotationX,
				newCameraViewPoint.RotationY,
				newCameraViewPoint.RotationZ,
				newCameraViewPoint.ViewDistance,
				((float)newCameraViewPoint.Target.X),
				((float)newCameraViewPoint.Target.Y),
				((float)newCameraViewPoint.Target.Z));
		}

		/// <summary>
		/// Both overlays are placed from axis minima and maxima, so any range change on X moves
		/// them.
		/// </summary>
		private void OnXAxisRangeChanged(object sender, RangeChangedEventArgs rangeChangedEventArgs)
		{
			UpdateMachineReferenceDirection();
			UpdateRotationDirection();
		}

		private void OnYAxisRangeChanged(object sender, RangeChangedEventArgs rangeChangedEventArgs)
		{
			UpdateMachineReferenceDirection();
			UpdateRotationDirection();
		}

		/// <summary>
		/// Z changes also restretch the center line, using the new range from the event arguments.
		/// </summary>
		private void OnZAxisRangeChanged(object sender, RangeChangedEventArgs rangeChangedEventArgs)
		{
			UpdateCenterLine(rangeChangedEventArgs.NewMin, rangeChangedEventArgs.NewMax);
			UpdateMachineReferenceDirection();
			UpdateRotationDirection();
		}

		private void OnCorbitChartMachineReferenceDirectionChanged(CorbitChart sender, EventArgs args)
		{
			// Only the machine reference image changes; the rotation rectangle built by the
			// constructor is reused for placement.
			InitializeAndUpdateCustomImages(true, false);
		}

		private void OnCorbitChartRotationDirectionChanged(CorbitChart sender, EventArgs args)
		{
			InitializeAndUpdateCustomImages(false, true);
		}

		private void OnOwnerActivePlotActionChanged(object sender, EventArgs args)
		{
			// Runs after the owner's plot action changes and applies the new primary button mode.
			ApplyPlotAction();
		}

		#endregion
	}
}
