/*
 * Static helpers for LightningChart views: they map values between polar axes and screen
 * coordinates, build and place small non-interactive screen-space annotations, style scrollbars
 * and choose date/time label patterns from an axis span. Each Initialize method creates an
 * annotation only when the caller's ref field is null and adds it to the view, so later calls
 * reuse that instance and only refresh its text or image. The matching Update method has to run
 * after that, because it returns early while an annotation is still null. It then measures the
 * text with a control Graphics and positions the annotations. The Circular2DChart extensions
 * convert between client pixels and model values by passing through the amplitude adapter
 * (inversion) and the angular adapter (degrees versus model angle).
 */
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;

/// <summary>
/// Holds no state; every annotation is owned by the caller through ref or out parameters.
/// </summary>
internal static class LightningChartHelper
{
    /// <summary>
    /// Converts a value on one polar axis into the equivalent point on another. The value goes to a
    /// screen coordinate through attributeAxis at angle 0, and that coordinate is read back through
    /// masterAxis, so the result is the master-axis point drawn at the same pixel position.
    /// </summary>
    public static PointPolar ScaleToMasterAxis(AxisPolarBase attributeAxis, AxisPolarBase masterAxis, double value)
    {
        var attributeAngleCoord = attributeAxis.ValueToCoord(new PointPolar(0, value));
        var masterValue = masterAxis.CoordToValue(attributeAngleCoord, true);

        return masterValue;
    }
   
    
    /// <summary>
    /// Builds a new Font from the settings font and its style, so the caller gets its own instance
    /// rather than the shared settings object.
    /// </summary>
    public static Font GetDefaultFont()
    {
        return new System.Drawing.Font(LigthningChartSettings.Default.GlobalDefaultFont,
            LigthningChartSettings.Default.GlobalDefaultFont.Style);
    }
    /// <summary>
    /// Creates the text annotation and image annotation on first use and registers both in
    /// ViewXY.Annotations. Because the references are passed by ref, the caller's fields keep them,
    /// and repeated calls do not add duplicates. The text and image are replaced on every call. The
    /// image's Width and Height are read, so image must be non-null.
    /// </summary>
    public static void InitializeRotationDirectionAnnotationsXy(LightningChart lightningChart,
        ref AnnotationXY textAnnotation,
        ref AnnotationXY imageAnnotation,
        string text,
        Image image)
    {
        if (textAnnotation == null)
        {
            // Transparent, borderless and locked against every user interaction. Screen-coordinate
            // sizing and location mean UpdateRotationDirectionAnnotationsXy must later set its
            // position in pixels.
            textAnnotation = new AnnotationXY()
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationXYSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
                Shadow = { Visible = false },
                Fill = { Color = Color.Transparent, Style = RectFillStyle.ColorOnly, GradientFill = GradientFill.Solid },
                BorderVisible = false,
                ClipInsideGraph = false,
                AllowDragging = false,
                AllowResize = false,
                AllowRotate = false,
                AllowTargetMove = false,
                AllowAnchorAdjust = false,
                Highlight = Highlight.None
            };

            lightningChart.ViewXY.Annotations.Add(textAnnotation);
        }

        // The text is assigned outside the null check so a changed string takes effect on an
        // already-existing annotation.
        textAnnotation.Text = text;

        if (imageAnnotation == null)
        {
            // Uses a bitmap fill centered in the box, with its own text hidden, so only the image
            // is visible.
            imageAnnotation = new AnnotationXY()
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationXYSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
                Shadow = { Visible = false },
                Fill =
                {
                    Color = Color.Transparent,
                    Style = RectFillStyle.Bitmap,
                    Bitmap =
                    {
                        Layout = BitmapFillLayout.Center
                    },
                    GradientFill = GradientFill.Solid
                },
                TextStyle = { Visible = false },
                BorderVisible = false,
                ClipInsideGraph = false,
                AllowDragging = false,
                AllowResize = false,
                AllowRotate = false,
                AllowTargetMove = false,
                AllowAnchorAdjust = false,
                Highlight = Highlight.None
            };

            lightningChart.ViewXY.Annotations.Add(imageAnnotation);
        }

        // The box is set to the bitmap's pixel size; UpdateRotationDirectionAnnotationsXy reads
        // this size to place both annotations.
        imageAnnotation.Fill.Bitmap.Image = image;
        imageAnnotation.SizeScreenCoords.Width = image.Width;
        imageAnnotation.SizeScreenCoords.Height = image.Height;
    }
    /// <summary>
    /// Polar counterpart of the XY version, written as an extension method. Locations are relative
    /// to a target, so UpdateRotationDirectionAnnotationsPolar places these annotations by target
    /// angle and amplitude plus a pixel offset, not by absolute screen position.
    /// </summary>
    public static void InitializeRotationDirectionAnnotationsPolar(this LightningChart lightningChart,
        ref AnnotationPolar textAnnotation,
        ref AnnotationPolar imageAnnotation,
        string text,
        Image image)
    {
        if (textAnnotation == null)
        {
            textAnnotation = new AnnotationPolar()
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationRoundSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.RelativeCoordinatesToTarget,
                Shadow = { Visible = false },
                Fill = { Color = Color.Transparent, Style = RectFillStyle.ColorOnly, GradientFill = GradientFill.Solid },
                BorderVisible = false,
                AllowDragging = false,
                AllowResize = false,
                AllowRotate = false,
                AllowTargetMove = false,
                AllowAnchorAdjust = false,
                Highlight = Highlight.None
            };

            // The annotations are added to ViewPolar, not ViewXY, so they only appear while the
            // polar view is in use.
            lightningChart.ViewPolar.Annotations.Add(textAnnotation);
        }

        textAnnotation.Text = text;

        if (imageAnnotation == null)
        {
            imageAnnotation = new AnnotationPolar()
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationRoundSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.RelativeCoordinatesToTarget,
                Shadow = { Visible = false },
                Fill =
                {
                    Color = Color.Transparent,
                    Style = RectFillStyle.Bitmap,
                    Bitmap =
                    {
                        Layout = BitmapFillLayout.Center
                    },
                    GradientFill = GradientFill.Solid
                },
                TextStyle = { Visible = false },
                BorderVisible = false,
                AllowDragging = false,
                AllowResize = false,
                AllowRotate = false,
                AllowTargetMove = false,
                AllowAnchorAdjust = false,
                Highlight = Highlight.None
            };

            lightningChart.ViewPolar.Annotations.Add(imageAnnotation);
        }

        imageAnnotation.Fill.Bitmap.Image = image;
        imageAnnotation.SizeScreenCoords.Width = image.Width;
        imageAnnotation.SizeScreenCoords.Height = image.Height;
    }
    /// <summary>
    /// Single text label with the same lazy-create pattern.
    /// UpdateMachineReferenceDirectionAnnotation sizes and centers it later.
    /// </summary>
    public static void InitializeMachineReferenceDirectionAnnotation(LightningChart lightningChart, 
        ref AnnotationXY annotation, 
        string text)
    {
        if (annotation == null)
        {
            annotation = new AnnotationXY()
            {
                Style = AnnotationStyle.Rectangle,
                Sizing = AnnotationXYSizing.ScreenCoordinates,
                LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
                Shadow = { Visible = false },
                Fill = { Color = Color.Transparent, Style = RectFillStyle.ColorOnly, GradientFill = GradientFill.Solid },
                BorderVisible = false,
                ClipInsideGraph = false,
                AllowDragging = false,
                AllowResize = false,
                AllowRotate = false,
                AllowTargetMove = false,
                AllowAnchorAdjust = false,
                Highlight = Highlight.None
            };

            lightningChart.ViewXY.Annotations.Add(annotation);
        }

        annotation.Text = text;
    }

    /// <summary>
    /// Applies a fixed look and a discrete range. Minimum 0 and Maximum length-1 give exactly
    /// scrollbarNormalizedLength positions; for example, a length of 100 gives positions 0 to 99
    /// stepped by 1. A WheelChange of 0 and disabled key control leave the bar and its buttons as
    /// the only way to scroll.
    /// </summary>
    public static void InitializeScrollbar(ScrollBarBase scrollbar,
        ulong scrollbarNormalizedLength,
        float buttonImageAngle)
    {
        scrollbar.Border.Style = BorderType.None;
        // Alpha 50 keeps the track mostly see-through over the chart.
        scrollbar.BackgroundFill.Color = Color.FromArgb(50, 170, 170, 170);
        scrollbar.BackgroundFill.GradientFill = GradientFill.Solid;
        scrollbar.ScrollBoxOptions.GradientFill = GradientFillPoint.Solid;
        scrollbar.ScrollBoxOptions.Color1 = Color.FromArgb(140, 150, 150, 153);
        scrollbar.ScrollBoxOptions.Color2 = Color.FromArgb(140, 76, 76, 76);
        scrollbar.ScrollBoxOptions.BorderWidth = 0;
        // The arrow icon is rotated by buttonImageAngle so one bitmap can serve scrollbars in
        // different orientations.
        scrollbar.ButtonOptions.Icon.BitmapImage = Resources.Arrow;
        scrollbar.ButtonOptions.Icon.Shape = Shape.ArrowDownSolid;
        scrollbar.ButtonOptions.Icon.Angle = buttonImageAngle;
        scrollbar.SmallChange = 1;
        scrollbar.Minimum = 0;
        scrollbar.Maximum = scrollbarNormalizedLength - 1;
        scrollbar.WheelChange = 0;
        scrollbar.KeyControlEnabled = false;
    }

    /// <summary>
    /// Always creates a new annotation. Unlike the Initialize methods above, it does not add the
    /// annotation to any chart, so the caller must do that. The box is a square of size pixels,
    /// rotated by angle degrees.
    /// </summary>
    public static void InitializeScrollbarResetZoomAnnotation(
out AnnotationXY scrollbarResetZoomAnnotation,
int size,
double angle)
    {
        //Create Scrollbar reset zoom annotation
        var scrollbarResetZoomAnnotationXY = new AnnotationXY()
        {
            Style = AnnotationStyle.Rectangle,
            Sizing = AnnotationXYSizing.ScreenCoordinates,
            LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
            Shadow = { Visible = false },
            Fill =
            {
                Color = Color.Transparent,
                Style = RectFillStyle.Bitmap,
                Bitmap =
                {
                    Layout = BitmapFillLayout.Center
                },
                GradientFill = GradientFill.Solid
            },
            TextStyle = { Visible = false },
            BorderVisible = false,
            ClipInsideGraph = false,
            AllowDragging = false,
            AllowResize = false,
            AllowRotate = false,
            AllowTargetMove = false,
            AllowAnchorAdjust = false,
            Highlight = Highlight.None,
            SizeScreenCoords = new SizeDoubleXY(size, size),
            RotateAngle = angle,
        };

        // The bitmap is set after the initializer through the out variable; both names refer to
        // the same object.
        scrollbarResetZoomAnnotation = scrollbarResetZoomAnnotationXY;
        scrollbarResetZoomAnnotation.Fill.Bitmap.Image = Resources.Reset;
    }
    /// <summary>
    /// Places the image so its horizontal midpoint sits half its width inside the margin
    /// rectangle's right edge, and raises it above the top edge by half its height plus
    /// imageVerticalOffset. The text is placed directly to the left of the image. For example, with
    /// Right=500, an image width of 20 and a measured text width of 60, the image X is 490 and the
    /// text X is 500-20-30=450.
    /// </summary>
    public static void UpdateRotationDirectionAnnotationsXy(LightningChart lightningChart,
                                                            Rectangle viewMarginRect,
                                                            AnnotationBase textAnnotation,
                                                            AnnotationBase imageAnnotation,
                                                            float imageVerticalOffset)
    {
        if (textAnnotation == null || imageAnnotation == null)
            return;

        imageAnnotation.LocationScreenCoords.X = viewMarginRect.Right - imageAnnotation.SizeScreenCoords.Width / 2;
        imageAnnotation.LocationScreenCoords.Y = viewMarginRect.Top - imageAnnotation.SizeScreenCoords.Height / 2 -
                                                imageVerticalOffset;

        // CreateGraphics gives a device context only for measuring; the using block releases it
        // right away.
        using (var grfx = lightningChart.CreateGraphics())
        {
            // The text size is measured with the annotation's current font, so a font change is
            // reflected the next time this runs.
            var textSize = grfx.MeasureString(textAnnotation.Text, textAnnotation.TextStyle.Font);
            textAnnotation.SizeScreenCoords.Width = textSize.Width;
            textAnnotation.SizeScreenCoords.Height = textSize.Height;
            textAnnotation.LocationScreenCoords.X = viewMarginRect.Right - imageAnnotation.SizeScreenCoords.Width -
                                                    textAnnotation.SizeScreenCoords.Width / 2;
            textAnnotation.LocationScreenCoords.Y = viewMarginRect.Top - textAnnotation.SizeScreenCoords.Height / 2;
        }
    }
    /// <summary>
    /// Anchors both polar annotations just outside the plot, at 1.2 times the first axis's
    /// MaxAmplitude, and 45 degrees from the negated AngleOrigin in the axis's own turning
    /// direction. For example, AngleOrigin 90 that is not reversed gives an angle of -45. The chart
    /// needs at least one polar axis.
    /// </summary>
    public static void UpdateRotationDirectionAnnotationsPolar(this LightningChart lightningChart,
        AnnotationPolar textAnnotation,
        AnnotationPolar imageAnnotation)
    {
        if (textAnnotation == null || imageAnnotation == null)
            return;

        var maxAmplitude = lightningChart.ViewPolar.Axes[0].MaxAmplitude * 1.2;

        var angle = -lightningChart.ViewPolar.Axes[0].AngleOrigin;

        if (lightningChart.ViewPolar.Axes[0].AngularReversed)
        {
            // When the axis is reversed, the offset is subtracted so the label still sits 45
            // degrees along the axis's direction of increasing angle.
            angle -= 45;
        }
        else
        {
            angle += 45;
        }


        using (var grfx = lightningChart.CreateGraphics())
        {
            //measure string will give us the size of our text, considering the current font.
            var textSize = grfx.MeasureString(textAnnotation.Text, textAnnotation.TextStyle.Font);
            textAnnotation.SizeScreenCoords.Width = textSize.Width;
            textAnnotation.SizeScreenCoords.Height = textSize.Height;

            textAnnotation.TargetAxisValues.Angle = angle;
            textAnnotation.TargetAxisValues.Amplitude = maxAmplitude;
            textAnnotation.LocationRelativeOffset.X = 0;
            textAnnotation.LocationRelativeOffset.Y = textAnnotation.SizeScreenCoords.Height / 2.0;

            imageAnnotation.TargetAxisValues.Angle = angle;
            imageAnnotation.TargetAxisValues.Amplitude = maxAmplitude;
            imageAnnotation.LocationRelativeOffset.X = 0;
            imageAnnotation.LocationRelativeOffset.Y = -imageAnnotation.SizeScreenCoords.Height / 2.0;
        }
    }
    /// <summary>
    /// Centers the label horizontally over the margin rectangle, with its vertical midpoint on the
    /// top edge. The label is resized from its measured text each time.
    /// </summary>
    public static void UpdateMachineReferenceDirectionAnnotation(LightningChart lightningChart, Rectangle viewMarginRect, AnnotationXY annotation)
    {
        if (annotation == null)
            return;

        using (var grfx = lightningChart.CreateGraphics())
        {
            var textSize = grfx.MeasureString(annotation.Text, annotation.TextStyle.Font);
            annotation.SizeScreenCoords.Width = textSize.Width;
            annotation.SizeScreenCoords.Height = textSize.Height;
            annotation.LocationScreenCoords.X = (viewMarginRect.Left + viewMarginRect.Right) / 2f;
            annotation.LocationScreenCoords.Y = viewMarginRect.Top - annotation.SizeScreenCoords.Height / 2;
        }
    }

    /// <summary>
    /// Chooses a culture-aware format from the visible span in seconds, taking a month as 30 days.
    /// Spans over 2 months show year and month; over a month, the date; over a day (both the week
    /// and day branches), date and time; over an hour, short time; over a minute, long time.
    /// Shorter spans add fraction digits after the time separator. For example, 60 is not greater
    /// than 60, so it falls to the &gt;1 branch and gets one digit "f"; 0.5 gets "fff".
    /// </summary>
    public static string GetTimeLabelFormat(double axisValueDelta)
    {
        DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;

        if (axisValueDelta > 60 * 60 * 24 * 30 * 2)
        {
            return dtf.YearMonthPattern;
        }
        else if (axisValueDelta > 60 * 60 * 24 * 30)
        {
            return dtf.ShortDatePattern;
        }
        else if (axisValueDelta > 60 * 60 * 24 * 7)
        {
            return dtf.ShortDatePattern + " " + dtf.ShortTimePattern;
        }
        else if (axisValueDelta > 60 * 60 * 24)
        {
            return dtf.ShortDatePattern + " " + dtf.ShortTimePattern;
        }
        else if (axisValueDelta > 60 * 60)
        {
            return dtf.ShortTimePattern;
        }
        else if (axisValueDelta > 60)
        {
            return dtf.LongTimePattern;
        }
        else if (axisValueDelta > 1)
        {
            return dtf.LongTimePattern + dtf.TimeSeparator + "f";
        }
        else if (axisValueDelta > 0.1)
        {
            return dtf.LongTimePattern + dtf.TimeSeparator + "fff";
        }
        else if (axisValueDelta > 0.01)
        {
            return dtf.LongTimePattern + dtf.TimeSeparator + "ffff";
        }
        else if (axisValueDelta > 0.001)
        {
            return dtf.LongTimePattern + dtf.TimeSeparator + "fffff";
        }
        else if (axisValueDelta > 0.0001)
        {
            return dtf.LongTimePattern + dtf.TimeSeparator + "ffffff";
        }
        else
        {
            return dtf.LongTimePattern + dtf.TimeSeparator + "fffffff";
        }
    }

    /// <summary>
    /// Throws for a null chart. Otherwise it picks the series whose curve belongs to the data
    /// cursor's series, falling back to the first Circular2DChartSeries. It returns false, with
    /// both outputs left at 0, when no such series or no radial axis with a matching value axis
    /// exists.
    /// </summary>
    public static bool GetAmplitudeAndAngleFromClientCoordinates(this Circular2DChart circular2DChart, int x, int y, out double amplitude, out double angle)
    {
        if (circular2DChart == null)
            throw new ArgumentNullException(nameof(circular2DChart));
            
        // The outputs are assigned first so every early return leaves them defined.
        angle = 0;
        amplitude = 0;

        var cursorSerie = circular2DChart.AxisSystem.PlotModel.DataCursor.Series;


        //find first radial curve serie with radial value axis same as cursor based serie radial value axis 
        var radialCurveSerie = circular2DChart.ChartSeries.OfType<Circular2DChartSeries>().FirstOrDefault( s => s.Curve.Series.Equals(cursorSerie)) ??
                               circular2DChart.ChartSeries.OfType<Circular2DChartSeries>().FirstOrDefault();

        if (radialCurveSerie == null)
            return false;

        var amplitudeDimension = radialCurveSerie.RadialCurveDimension;
        // Matches by reference on the value axis, so only a radial axis bound to the same axis
        // instance as the series dimension qualifies.
        var amplitudeAxis = circular2DChart.RadialChartAxes.FirstOrDefault(chartAxis => chartAxis.ValueAxis == amplitudeDimension.Axis) ;
        if (amplitudeAxis == null)
            return false;
        circular2DChart.GetAmplitudeAndAngleFromClientCoordinates(amplitudeAxis, x, y,
            out amplitude, out angle);

        return true;
    }

    /// <summary>
    /// Reads the raw polar angle in degrees and amplitude at pixel (x, y), then maps amplitude back
    /// through the adapter's inversion and the angle into the angular model's units. Both adapters
    /// must be of the cast types.
    /// </summary>
    public static void GetAmplitudeAndAngleFromClientCoordinates(this Circular2DChart circular2DChart, ChartValueAxis amplitudeAxis, int x, int y, out double amplitude, out double angle)
    {
        var axisPolar = amplitudeAxis.AxisAdapter.GetLightningAxisPolar();
        axisPolar.CoordToValue(x, y, out angle, out amplitude);
        amplitude = (amplitudeAxis.AxisAdapter as LightningPolarAmplitudeCircular2DAxisAdapter).InvertAmplitudeIfNeeded(amplitude);
        angle = (circular2DChart.AngularChartAxis.AxisAdapter as LightningPolarAngularCircular2DAxisAdapter).ConvertDegreesToAngularModelValue(angle);
    }

    /// <summary>
    /// Inverse of the method above, with the steps in reverse order: amplitude inversion and
    /// model-to-degrees conversion run first, then ValueToCoord turns the polar point into client
    /// pixels.
    /// </summary>
    public static void GetClientCoordinatesFromAmplitudeAndAngle(this Circular2DChart chart,  ChartValueAxis amplitudeAxis, double amplitude, double angle, out PointFloat pointClient)
    {
        var amplitudeAdapter = (amplitudeAxis.AxisAdapter as LightningPolarAmplitudeCircular2DAxisAdapter);
        amplitude = amplitudeAdapter.InvertAmplitudeIfNeeded(amplitude);

        angle = (chart.AngularChartAxis.AxisAdapter as LightningPolarAngularCircular2DAxisAdapter).ConvertAngularModelValueToDegrees(angle);

        var axisPolar = amplitudeAxis.AxisAdapter.GetLightningAxisPolar();
        pointClient = axisPolar.ValueToCoord(new PointPolar(angle, amplitude));
    }


}
