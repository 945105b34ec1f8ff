/*
 * Builds outline-only annotations that mark cursor positions in either a Cartesian (XY) or a polar
 * chart view. Each annotation is placed in axis values but sized in screen pixels, so its outline
 * keeps the same size on screen when the axes are zoomed or rescaled. CreateAnnotation and
 * CreatePolarAnnotation set all the styling. The rectangle and ellipse variants only choose the
 * shape and pass every other argument through unchanged.
 */
#region Using Directives

using System.Drawing;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewPolar;
using Arction.WinForms.Charting.Views.ViewXY;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView;

public static class AnnotationHelper
{
    /// <summary>
    /// Because LocationCoordinateSystem is AxisValues, positionX and positionY are read against
    /// axisX and axisY. Because Sizing is ScreenCoordinates, width and height are pixels. For
    /// example, width 10 and height 10 at (2.5, 40) gives a 10 by 10 pixel outline placed at x =
    /// 2.5, y = 40 in axis units.
    /// </summary>
    public static AnnotationXY CreateAnnotation(Color annotationColor, AnnotationStyle annotationStyle, double annotationWidth, double annotationHeight, double positionX, double positionY,
        ViewXY viewXy, AxisX axisX, AxisY axisY)
    {
        // Text, fill and shadow are all switched off, so only a solid one-pixel border in
        // annotationColor is drawn. AllowUserInteraction false keeps the user from dragging or
        // resizing the marker.
        var annotation = new AnnotationXY(viewXy, axisX, axisY)
        {
            LocationCoordinateSystem = CoordinateSystem.AxisValues,
            Style = annotationStyle,
            TextStyle =
            {
                Visible = false
            },
            Sizing = AnnotationXYSizing.ScreenCoordinates,
            SizeScreenCoords =
            {
                Width = annotationWidth,
                Height = annotationHeight
            },
            Fill =
            {
                Style = RectFillStyle.None
            },
            BorderLineStyle =
            {
                Pattern = LinePattern.Solid,
                Width = 1,
                Color = annotationColor
            },
            Shadow =
            {
                Visible = false
            },
            AllowUserInteraction = false,
            LocationAxisValues = new PointDoubleXY(positionX, positionY)
        };

        return annotation;
    }

    /// <summary>
    /// Fixes the shape to Rectangle; pass equal width and height for a square.
    /// </summary>
    public static AnnotationXY CreateRectangleAnnotation(Color annotationColor, double annotationWidth, double annotationHeight, double positionX, double positionY,
        ViewXY viewXy, AxisX axisX, AxisY axisY)
    {
        return CreateAnnotation(annotationColor, AnnotationStyle.Rectangle, annotationWidth, annotationHeight, positionX, positionY, viewXy, axisX, axisY);
    }

    /// <summary>
    /// Fixes the shape to Ellipse; pass equal width and height for a circle.
    /// </summary>
    public static AnnotationXY CreateEllipseAnnotation(Color annotationColor, double annotationWidth, double annotationHeight, double positionX, double positionY,
        ViewXY viewXy, AxisX axisX, AxisY axisY)
    {
        return CreateAnnotation(annotationColor, AnnotationStyle.Ellipse, annotationWidth, annotationHeight, positionX, positionY, viewXy, axisX, axisY);
    }

    /// <summary>
    ///     Creates a polar annotation.
    ///     The annotationWidth and annotationHeight parameters are used to draw a circle or a rectangle around (positionX, positionY).
    ///     The parameter annotationWidth must be equal to annotationHeight to get a symmetric circle or square.
    /// </summary>
    public static AnnotationPolar CreatePolarAnnotation(Color annotationColor, AnnotationStyle annotationStyle, 
        double annotationWidth, double annotationHeight,double positionX, double positionY,
        ViewPolar viewPolar, AxisPolar axisPolar)
    {
        // Uses the same styling as the XY builder, but the location is a PointPolar, so positionX
        // and positionY become the two polar coordinates in the order the PointPolar constructor
        // takes them. RotateAngle 0 keeps a rectangle unrotated.
        var annotation = new AnnotationPolar(viewPolar, axisPolar)
        {
            LocationCoordinateSystem = CoordinateSystem.AxisValues,
            Style = annotationStyle,
            TextStyle =
            {
                Visible = false
            },
            Sizing = AnnotationRoundSizing.ScreenCoordinates,
            SizeScreenCoords =
            {
                Width = annotationWidth,
                Height = annotationHeight
            },
            Fill =
            {
                Style = RectFillStyle.None
            },
            BorderLineStyle =
            {
                Pattern = LinePattern.Solid,
                Width = 1,
                Color = annotationColor
            },
            Shadow =
            {
                Visible = false
            },
            AllowUserInteraction = false,
            RotateAngle = 0,
            LocationAxisValues = new PointPolar(positionX, positionY)
        };

        return annotation;
    }

    /// <summary>
    /// Polar counterpart of CreateRectangleAnnotation; only the shape is fixed here.
    /// </summary>
    public static AnnotationPolar CreateRectanglePolarAnnotation(Color annotationColor, double annotationWidth, double annotationHeight,
        double positionX, double positionY, ViewPolar viewPolar, AxisPolar axisPolar)
    {
        return CreatePolarAnnotation(annotationColor, AnnotationStyle.Rectangle, annotationWidth, annotationHeight, positionX, positionY, viewPolar, axisPolar);
    }

    /// <summary>
    /// Polar counterpart of CreateEllipseAnnotation; only the shape is fixed here.
    /// </summary>
    public static AnnotationPolar CreateEllipsePolarAnnotation(Color annotationColor, double annotationWidth, double annotationHeight, 
        double positionX, double positionY, ViewPolar viewPolar, AxisPolar axisPolar)
    {
        return CreatePolarAnnotation(annotationColor, AnnotationStyle.Ellipse, annotationWidth, annotationHeight, positionX, positionY, viewPolar, axisPolar);
    }
}
