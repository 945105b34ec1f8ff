/*
 * Helpers for LightningChart plots: shared font and axis-scaling utilities, lazy creation and
 * placement of the rotation-direction, machine-reference-direction and reset-zoom annotations,
 * scrollbar styling, time-axis label formats, and conversions between client pixels and polar
 * chart values. The annotation helpers work in pairs: an Initialize method creates the annotations
 * once through ref parameters, adds them to the chart view and refreshes their text or image. The
 * matching Update method later sizes them to their measured text and positions them. The polar
 * conversion methods read pixels through the LightningChart axis, then apply the chart's adapters
 * for amplitude inversion and angular model units.
 */
using System;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewPolar;

using ch.AlraBex.Lantaria.Client.Chart;
using System.Windows.Forms;
using Properties = ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;

static class LightningChartHelper
{
    #region Methods
    /// <summary>
    /// Maps a value from one polar axis onto another by going through screen space: the value is
    /// turned into a pixel position on attributeAxis, and that pixel is read back as a value on
    /// masterAxis. For example, if both axes share a radius and attributeAxis spans 0–10 while
    /// masterAxis spans 0–100, a value of 5 comes back with amplitude 50.
    /// </summary>
    public static PointPolar ScaleToMasterAxis(AxisPolarBase attributeAxis, AxisPolarBase masterAxis, double value)
    {
        // Angle 0 is used because only the amplitude of the point carries the value being
        // rescaled.
        var coord = attributeAxis.ValueToCoord(new PointPolar(0, value), true);
        return masterAxis.CoordToValue(coord, true);
    }

    /// <summary>
    /// Builds a new Font from the configured default font and its style on every call, so each
    /// caller gets its own instance to dispose.
    /// </summary>
    public static System.Drawing.Font GetDefaultFont()
    {
        return new System.Drawing.Font(Properties.LigthningChartSettings.Default.GlobalDefaultFont,
            Properties.LigthningChartSettings.Default.GlobalDefaultFont.Style);
    }
    #endregion
    #region Rotation direction annotations
    /// <summary>
    /// The ref parameters let the caller's fields keep the annotations across calls: the first call
    /// creates each annotation and adds it to ViewXY, and later calls only refresh the text and
    /// image. Positions are not set here; UpdateRotationDirectionAnnotationsXy places both
    /// annotations.
    /// </summary>
    public static void InitializeRotationDirectionAnnotationsXy(LightningChartUltimate lightningChart, ref AnnotationXY textAnnotation, ref AnnotationXY imageAnnotation, string text, System.Drawing.Image image)
    {
        if (textAnnotation == null)
        {
            textAnnotation = new AnnotationXY
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationXYSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
                Shadow = { Visible = false },
                Fill =
                {
                    Color = System.Drawing.Color.Transparent,
                    Style = RectFillStyle.ColorOnly,
                    GradientFill = GradientFill.Solid
                },
                BorderVisible = false,
                ClipInsideGraph = false,
                MoveByMouse = false,
                ResizeByMouse = false,
                RotateByMouse = false,
                TargetMoveByMouse = false,
                AnchorAdjustByMouse = false,
                MouseHighlight = MouseOverHighlight.None
            };
            // Added only when newly created, so repeated calls never add duplicate annotations to
            // the view.
            lightningChart.ViewXY.Annotations.Add(textAnnotation);
        }
        textAnnotation.Text = text;
        if (imageAnnotation == null)
        {
            // The image annotation draws only its bitmap, stretched over a transparent box with
            // the text hidden.
            imageAnnotation = new AnnotationXY
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationXYSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
                Shadow = { Visible = false },
                Fill =
                {
                    Color = System.Drawing.Color.Transparent,
                    Style = RectFillStyle.ColorAndBitmap,
                    Bitmap = {Layout = BitmapFillLayout.Stretch},
                    GradientFill = GradientFill.Solid
                },
                TextStyle = {Visible = false},
                BorderVisible = false,
                ClipInsideGraph = false,
                MoveByMouse = false,
                ResizeByMouse = false,
                RotateByMouse = false,
                TargetMoveByMouse = false,
                AnchorAdjustByMouse = false,
                MouseHighlight = MouseOverHighlight.None
            };
            lightningChart.ViewXY.Annotations.Add(imageAnnotation);
        }
        // The image must not be null because its size is read next. Sizing the box to the image's
        // pixel size makes the stretch layout draw the bitmap unscaled.
        imageAnnotation.Fill.Bitmap.Image = image;
        imageAnnotation.SizeScreenCoords.Width = image.Width;
        imageAnnotation.SizeScreenCoords.Height = image.Height;
    }

    /// <summary>
    /// Polar counterpart of the XY method, following the same create-once-then-refresh pattern.
    /// Locations are relative to a target point, so UpdateRotationDirectionAnnotationsPolar
    /// positions both annotations by setting their target axis values and offsets.
    /// </summary>
    public static void InitializeRotationDirectionAnnotationsPolar(LightningChartUltimate lightningChart, ref AnnotationPolar textAnnotation, ref AnnotationPolar imageAnnotation, string text, System.Drawing.Image image)
    {
        if (textAnnotation == null)
        {
            textAnnotation = new AnnotationPolar
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationRoundSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.RelativeCoordinatesToTarget,
                Shadow = { Visible = false },
                Fill =
                {
                    Color = System.Drawing.Color.Transparent,
                    Style = RectFillStyle.ColorOnly,
                    GradientFill = GradientFill.Solid
                },
                BorderVisible = false,
                MoveByMouse = false,
                ResizeByMouse = false,
                RotateByMouse = false,
                TargetMoveByMouse = false,
                AnchorAdjustByMouse = false,
                MouseHighlight = MouseOverHighlight.None
            };
            lightningChart.ViewPolar.Annotations.Add(textAnnotation);
        }
        textAnnotation.Text = text;
        if (imageAnnotation == null)
        {
            imageAnnotation = new AnnotationPolar
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationRoundSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.RelativeCoordinatesToTarget,
                Shadow = { Visible = false },
                Fill =
                {
                    Color = System.Drawing.Color.Transparent,
                    Style = RectFillStyle.ColorAndBitmap,
                    Bitmap = {Layout = BitmapFillLayout.Stretch},
                    GradientFill = GradientFill.Solid
                },
                TextStyle = {Visible = false},
                BorderVisible = false,
                MoveByMouse = false,
                ResizeByMouse = false,
                RotateByMouse = false,
                TargetMoveByMouse = false,
                AnchorAdjustByMouse = false,
                MouseHighlight = MouseOverHighlight.None
            };
            lightningChart.ViewPolar.Annotations.Add(imageAnnotation);
        }
        imageAnnotation.Fill.Bitmap.Image = image;
        imageAnnotation.SizeScreenCoords.Width = image.Width;
        imageAnnotation.SizeScreenCoords.Height = image.Height;
    }
    #endregion
    #region Machine Reference Direction annotation

    /// <summary>
    /// Creates the text-only annotation once through the ref parameter and adds it to ViewXY, then
    /// updates its text on every call. UpdateMachineReferenceDirectionAnnotation sizes and places
    /// it.
    /// </summary>
    public static void InitializeMachineReferenceDirectionAnnotation(LightningChartUltimate lightningChart, ref AnnotationXY annotation, string text)
    {
        if (annotation == null)
        {
            annotation = new AnnotationXY
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationXYSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
                Shadow = { Visible = false },
                Fill =
                {
                    Color = System.Drawing.Color.Transparent,
                    Style = RectFillStyle.ColorOnly,
                    GradientFill = GradientFill.Solid
                },
                BorderVisible = false,
                ClipInsideGraph = false,
                MoveByMouse = false,
                ResizeByMouse = false,
                RotateByMouse = false,
                TargetMoveByMouse = false,
                AnchorAdjustByMouse = false,
                MouseHighlight = MouseOverHighlight.None
            };
            lightningChart.ViewXY.Annotations.Add(annotation);
        }
        annotation.Text = text;
    }
    #endregion
    #region Scrollbar features

    /// <summary>
    /// Styles the scrollbar and sets its range to 0 through scrollbarNormalizedLength - 1, so each
    /// step of SmallChange 1 moves one normalized position. The length should be at least 1; with
    /// 0, the unsigned subtraction wraps around in an unchecked context.
    /// </summary>
    public static void InitializeScrollbar(ScrollBarBase scrollbar, ulong scrollbarNormalizedLength, float buttonImageAngle)
    {
        scrollbar.Border.Style = BorderType.None;
        scrollbar.BackgroundFill.Color = System.Drawing.Color.FromArgb(50, 170, 170, 170);
        scrollbar.BackgroundFill.GradientFill = GradientFill.Solid;
        scrollbar.ScrollBoxOptions.GradientFill = GradientFillPoint.None;
        scrollbar.ScrollBoxOptions.Color1 = System.Drawing.Color.FromArgb(140, 150, 150, 153);
        scrollbar.ScrollBoxOptions.Color2 = System.Drawing.Color.FromArgb(140, 76, 76, 76);
        scrollbar.ScrollBoxOptions.BorderWidth = 0;
        // The same Arrow bitmap is used for every scrollbar, rotated by buttonImageAngle.
        scrollbar.ButtonOptions.Icon.BitmapImage = global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.Arrow;
        scrollbar.ButtonOptions.Icon.Shape = Shape.Polygon_X;
        scrollbar.ButtonOptions.Icon.Angle = buttonImageAngle;
        scrollbar.SmallChange = 1;
        scrollbar.Minimum = 0;
        scrollbar.Maximum = scrollbarNormalizedLength - 1;
        // Mouse-wheel and keyboard scrolling are turned off, so the scrollbar moves only through
        // its own buttons and box.
        scrollbar.MouseWheelChange = 0;
        scrollbar.KeyControlEnabled = false;
    }

    /// <summary>
    /// Creates a new square bitmap annotation of size by size pixels, rotated by angle, on every
    /// call. Unlike the other initializers, it does not add the annotation to a view; the caller
    /// must add it.
    /// </summary>
    public static void InitializeScrollbarResetZoomAnnotation(out AnnotationXY scrollbarResetZoomAnnotation, int size, double angle)
    {
        scrollbarResetZoomAnnotation = new AnnotationXY
        {
            Style = AnnotationStyle.Rectangle,
            Sizing = AnnotationXYSizing.ScreenCoordinates,
            LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
            Shadow = { Visible = false },
            Fill =
            {
                Color = System.Drawing.Color.Transparent,
                Style = RectFillStyle.ColorAndBitmap,
                Bitmap = {Layout = BitmapFillLayout.Stretch},
                GradientFill = GradientFill.Solid
            },
            TextStyle = {Visible = false},
            BorderVisible = false,
            ClipInsideGraph = false,
            MoveByMouse = false,
            ResizeByMouse = false,
            RotateByMouse = false,
            TargetMoveByMouse = false,
            AnchorAdjustByMouse = false,
            MouseHighlight = MouseOverHighlight.None,
            SizeScreenCoords = new SizeFloatXY(size, size),
            RotateAngle = angle,
        };
        scrollbarResetZoomAnnotation.Fill.Bitmap.Image = global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.Resources.Reset;
    }
    #endregion

    /// <summary>
    /// Anchors both annotations at the top-right corner of viewMarginRect, treating the location as
    /// the centre. For example, with Right 500, Top 40, a 20x20 image and an offset of 4, the image
    /// centre is (490, 26). Text measured at 60x14 is centred at (450, 33), so its right edge at
    /// 480 meets the image's left edge.
    /// </summary>
    public static void UpdateRotationDirectionAnnotationsXy(LightningChartUltimate lightningChart, System.Drawing.Rectangle viewMarginRect,
        AnnotationBase textAnnotation, AnnotationBase imageAnnotation, float imageVerticalOffset)
    {
        // Does nothing until both annotations exist, so it may run before the Initialize method
        // has been called.
        if ((textAnnotation == null) || (imageAnnotation == null))
        {
            return;
        }
        imageAnnotation.LocationScreenCoords.X = viewMarginRect.Right - imageAnnotation.SizeScreenCoords.Width / 2;
        imageAnnotation.LocationScreenCoords.Y = viewMarginRect.Top - imageAnnotation.SizeScreenCoords.Height / 2 - imageVerticalOffset;
        
        // The Graphics object is only needed to measure the text and is disposed when the block
        // ends.
        using (var graphics = lightningChart.CreateGraphics())
        {
            var textSize = graphics.MeasureString(textAnnotation.Text, (textAnnotation.TextStyle.Font));
            textAnnotation.SizeScreenCoords.Width = textSize.Width;
            textAnnotation.SizeScreenCoords.Height = textSize.Height;
            textAnnotation.LocationScreenCoords.X = viewMarginRect.Right - imageAnnotation.SizeScreenCoords.Width - textAnnotation.SizeScreenCoords.Width / 2;
            textAnnotation.LocationScreenCoords.Y = viewMarginRect.Top - textAnnotation.SizeScreenCoords.Height / 2;
        }
    }

    /// <summary>
    /// Targets both annotations at the same polar point, placed 45 degrees from the axis origin in
    /// the drawing direction and at 1.2 times the maximum amplitude. For example, with AngleOrigin
    /// 90, not reversed and MaxAmplitude 100, the target angle is -45 and the amplitude 120;
    /// reversed, the angle becomes -135.
    /// </summary>
    public static void UpdateRotationDirectionAnnotationsPolar(LightningChartUltimate lightningChart, AnnotationPolar textAnnotation, AnnotationPolar imageAnnotation)
    {
        if ((textAnnotation == null) || (imageAnnotation == null))
        {
            return;
        }
        // Reads the first polar axis, so the view must have at least one axis.
        var polarAmplitude = lightningChart.ViewPolar.Axes[0].MaxAmplitude * 1.2;

        double polarAngle;
        polarAngle = -lightningChart.ViewPolar.Axes[0].AngleOrigin;
        if (lightningChart.ViewPolar.Axes[0].AngularReversed)
        {
            polarAngle -= 45;
        }
        else
        {
            polarAngle += 45;
        }
        

        using (var graphics = lightningChart.CreateGraphics())
        {
            var textSize = graphics.MeasureString(textAnnotation.Text, (textAnnotation.TextStyle.Font));
            textAnnotation.SizeScreenCoords.Width = textSize.Width;
            textAnnotation.SizeScreenCoords.Height = textSize.Height;
            textAnnotation.TargetAxisValues.Angle = polarAngle;
            textAnnotation.TargetAxisValues.Amplitude = polarAmplitude;
            
            textAnnotation.LocationRelativeOffset.X = 0;
            // The text and image get equal offsets of opposite sign along Y, which stacks them on
            // either side of the shared target point instead of overlapping.
            textAnnotation.LocationRelativeOffset.Y = textAnnotation.SizeScreenCoords.Height / 2;

            imageAnnotation.TargetAxisValues.Angle = polarAngle;
            imageAnnotation.TargetAxisValues.Amplitude = polarAmplitude;
            imageAnnotation.LocationRelativeOffset.X = 0;
            imageAnnotation.LocationRelativeOffset.Y = -imageAnnotation.SizeScreenCoords.Height / 2;
        }
    }
    #region Machine Reference Direction annotation

    /// <summary>
    /// Centres the annotation horizontally over viewMarginRect and vertically on its top edge,
    /// after sizing it to its measured text.
    /// </summary>
    public static void UpdateMachineReferenceDirectionAnnotation(LightningChartUltimate lightningChart, System.Drawing.Rectangle viewMarginRect, AnnotationXY annotation)
    {
        if (annotation == null)
        {
            return;
        }
        using (var graphics = lightningChart.CreateGraphics())
        {
            var textSize = graphics.MeasureString(annotation.Text, (annotation.TextStyle.Font));
            annotation.SizeScreenCoords.Width = textSize.Width;
            annotation.SizeScreenCoords.Height = textSize.Height;
            // Dividing by 2f keeps the fraction. For example, Left 101 and Right 500 give 300.5,
            // where integer division would give 300.
            annotation.LocationScreenCoords.X = (viewMarginRect.Left + viewMarginRect.Right) / 2f;
            annotation.LocationScreenCoords.Y =  viewMarginRect.Top - annotation.SizeScreenCoords.Height / 2;
        }
    }
    #endregion

    /// <summary>
    /// Chooses a DateTime format string for axis labels from axisValueDelta in seconds; 2592000 is
    /// 30 days, 604800 is 7 days and 86400 is a day. The comparisons are strict, so a delta of
    /// exactly 3600 falls through to LongTimePattern. The week and day branches return the same
    /// two-line date-and-time format.
    /// </summary>
    public static string GetTimeLabelFormat(double axisValueDelta)
    {
        var currentCultureDateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
        if (axisValueDelta > 2592000 * 2)
        {
            // more then 2 month
            return currentCultureDateFormat.YearMonthPattern;
        }
        if (axisValueDelta > 2592000)
        {
            // more then 1 month
            return currentCultureDateFormat.ShortDatePattern;
        }
        if (axisValueDelta > 604800)
        {
            // more then 1 week
            return currentCultureDateFormat.ShortDatePattern + "\n" + currentCultureDateFormat.ShortTimePattern;
        }
        if (axisValueDelta > 86400)
        {
            // more then 1 day
            return currentCultureDateFormat.ShortDatePattern + "\n" + currentCultureDateFormat.ShortTimePattern;
        }
        if (axisValueDelta > 3600)
        {
            // more then 1 hour
            return currentCultureDateFormat.ShortTimePattern;
        }
        if (axisValueDelta > 60)
        {
            // more then 1 minute
            return currentCultureDateFormat.LongTimePattern;
        }
        // Below one minute, the label shows seconds plus fraction digits, with the unit written as
        // literal quoted text. The "f" specifiers show tenths, hundredths and so on of a second.
        if (axisValueDelta > 1)
        {
            // more then 1 second
            return "ss" + currentCultureDateFormat.TimeSeparator + "f\"s\"";
        }
        // Each tenfold drop in delta adds one fraction digit. For example, 0.05 with a ":"
        // separator gives ss:fff"ms".
        if (axisValueDelta > 0.1)
        {
            return "ss" + currentCultureDateFormat.TimeSeparator + "ff\"ms\"";
        }
        if (axisValueDelta > 0.01)
        {
            return "ss" + currentCultureDateFormat.TimeSeparator + "fff\"ms\"";
        }
        if (axisValueDelta > 0.001)
        {
            return "ss" + currentCultureDateFormat.TimeSeparator + "ffff\"ms\"";
        }
        if (axisValueDelta > 0.0001)
        {
            return "ss" + currentCultureDateFormat.TimeSeparator + "fffff\"µs\"";
        }

        // Deltas of 0.0001 or less, including zero and negative values, get six fraction digits.
        return "ss" + currentCultureDateFormat.TimeSeparator + "ffffff\"µs\"";
    }

    /// <summary>
    /// Converts client coordinate (x, y) to polar coordinates (angle, amplitude)
    /// </summary>
    public static bool GetAmplitudeAndAngleFromClientCoordinates(this Circular2DChart circular2DChart, int x, int y, out double amplitude, out double angle)
    {
        // Both outputs are zeroed first, so a false return leaves amplitude and angle at 0.
        if (circular2DChart == null)
        {
            throw new ArgumentNullException(nameof(circular2DChart));
        }
        angle = 0;
        amplitude = 0;

        var cursorSerie = circular2DChart.AxisSystem.PlotModel.DataCursor.Series;

        // Prefers the circular series whose curve is the data cursor's series, and otherwise falls
        // back to the first circular series. If the chart has no circular series, the result is
        // null.
        var curveBasedChartSeries = circular2DChart.ChartSeries.OfType<Circular2DChartSeries>().FirstOrDefault(s => s.Curve.Series.Equals(cursorSerie)) ?? circular2DChart.ChartSeries.OfType<Circular2DChartSeries>().FirstOrDefault();

        if (curveBasedChartSeries == null)
        {
            return false;
        }
        var amplitudeDimension = curveBasedChartSeries.RadialCurveDimension;

        // The amplitude axis is the radial chart axis whose value axis is the one used by the
        // chosen series' radial dimension. Without a match, no conversion is possible.
        var chartPolarAmplitudeAxis = circular2DChart.RadialChartAxes
            .FirstOrDefault(a => a.ValueAxis == amplitudeDimension.Axis);
        if (chartPolarAmplitudeAxis == null)
        {
            return false;
        }

        GetAmplitudeAndAngleFromClientCoordinates(circular2DChart, chartPolarAmplitudeAxis, x, y, out amplitude, out angle);

        return true;
    }

    /// <summary>
    /// First converts the pixel to a degrees-and-amplitude pair on the LightningChart polar axis.
    /// It then applies the amplitude adapter's inversion and converts the degrees into the angular
    /// axis's model units. The casts throw InvalidCastException if the axes use other adapter
    /// types.
    /// </summary>
    public static void GetAmplitudeAndAngleFromClientCoordinates(this Circular2DChart circular2DChart, ChartValueAxis amplitudeAxis, int x, int y, out double amplitude, out double angle)
    {
        // Convert location to angle and amplitude
        LightningAxisAdapterHelper.GetLightningAxisPolar(amplitudeAxis.AxisAdapter).CoordToValue(x, y, out angle, out amplitude, true);

        // Convert amplitude and locations according to axis inversion  
        amplitude = ((ch.AlraBex.Lantaria.Client.Chart.Lightning.LightningPolarAmplitudeCircular2DAxisAdapter)amplitudeAxis.AxisAdapter).InvertAmplitudeIfNeeded(amplitude);
        angle = ((ch.AlraBex.Lantaria.Client.Chart.Lightning.LightningPolarAngularCircular2DAxisAdapter)circular2DChart.AngularChartAxis.AxisAdapter).ConvertDegreesToAngularModelValue(angle);
    }

    /// <summary>
    /// Runs the conversion in reverse: it inverts the amplitude if needed, turns the model angle
    /// into degrees, and then asks the LightningChart axis for the matching client pixel.
    /// </summary>
    public static void GetClientCoordinatesFromAmplitudeAndAngle(this Circular2DChart chart, ChartValueAxis amplitudeAxis, double amplitude, double angle, out PointFloat pointClient)
    {
        // Convert amplitude and locations according to axis inversion  
        amplitude = ((ch.AlraBex.Lantaria.Client.Chart.Lightning.LightningPolarAmplitudeCircular2DAxisAdapter)amplitudeAxis.AxisAdapter).InvertAmplitudeIfNeeded(amplitude);
        angle = ((ch.AlraBex.Lantaria.Client.Chart.Lightning.LightningPolarAngularCircular2DAxisAdapter)chart.AngularChartAxis.AxisAdapter).ConvertAngularModelValueToDegrees(angle);

        var lightningAxisPolar = LightningAxisAdapterHelper.GetLightningAxisPolar(amplitudeAxis.AxisAdapter);

        pointClient = lightningAxisPolar.ValueToCoord(new PointPolar(angle, amplitude), true);
    }
}
