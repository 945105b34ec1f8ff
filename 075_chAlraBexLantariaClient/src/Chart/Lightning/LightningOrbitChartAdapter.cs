/*
 * Draws overlay markers on an orbit chart's plot area. There is one small labelled box per probe,
 * placed on the edge of the plot square at the probe's angle, plus a machine reference direction
 * marker and a rotation direction text and image. The constructor reserves top margin for the
 * rotation image, creates the rotation annotations and subscribes to the orbit chart's change
 * events. Each event rebuilds only the affected group through InitializeAndUpdateAnnotations. A
 * resize rebuilds all three groups, because every position is in screen pixels derived from the
 * current margins rectangle. Dispose unsubscribes before dropping the annotation references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Views;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning {
  public class LightningOrbitChartAdapter : LightningCartesian2DChartAdapter {
    /// <summary>
    /// Side length in pixels of each square probe box; UpdateProbeAnnotations also uses it to keep
    /// boxes inside the margins rectangle.
    /// </summary>
    private const float PROBE_ORIENTATION_ANNOTATION_SIZE = 15;
    /// <summary>
    /// Gap in pixels added below the rotation image height to form the minimum top margin, and
    /// passed to the helper as the image's vertical offset.
    /// </summary>
    private const float ROTATION_DIRECTION_IMAGE_VERTICAL_OFFSET = 5f;

    private readonly OrbitChart m_orbitChart;
    /// <summary>
    /// Holds one entry per probe box currently on the chart, pairing the annotation with its angle
    /// so a resize can reposition it without reading the orbit chart again.
    /// </summary>
    private readonly List<ProbeAnnotationInfo> m_probeAnnotationInfos;

    private AnnotationXY m_machineReferenceDirectionAnnotation;
    private AnnotationXY m_rotationDirectionTextAnnotation;
    private AnnotationXY m_rotationDirectionImageAnnotation;
    /// <summary>
    /// Fixed at construction from the image for the rotation direction at that moment; a later
    /// rotation direction change does not recompute it.
    /// </summary>
    private readonly int m_minViewTopMargin;

    protected override int MinViewTopMargin => this.m_minViewTopMargin;

    public LightningOrbitChartAdapter(OrbitChart orbitChart) : base(orbitChart) {
      m_probeAnnotationInfos = new List<ProbeAnnotationInfo>();

      this.m_orbitChart = orbitChart;

      this.GetRotationDirectionInfo(out var rotationDirectionImage, out var rotationDirectionAbbreviation);
      // For example, a 20 pixel high image gives a minimum top margin of 25.
      this.m_minViewTopMargin = (int)(rotationDirectionImage.Height + ROTATION_DIRECTION_IMAGE_VERTICAL_OFFSET);
      this.InvokeIfRequired(() => {
        var margins = this.LightningChart.ViewXY.Margins;
        // Math.Max only ever raises the top margin, so a larger existing margin is kept.
        this.LightningChart.ViewXY.Margins = new System.Windows.Forms.Padding(margins.Left, Math.Max(this.m_minViewTopMargin, margins.Top), margins.Right, margins.Bottom);
        LightningChartHelper.InitializeRotationDirectionAnnotationsXy(this.LightningChart, ref this.m_rotationDirectionTextAnnotation, ref this.m_rotationDirectionImageAnnotation, rotationDirectionAbbreviation, rotationDirectionImage);
      });

      this.RegisterOrbitChartEvents();
    }

    public override void Dispose() {
      // Unsubscribing first means orbit chart events no longer reach this adapter while its
      // annotations are being released.
      this.UnregisterOrbitChartEvents();

      this.m_probeAnnotationInfos.Clear();
      this.m_machineReferenceDirectionAnnotation = null;
      this.m_rotationDirectionTextAnnotation = null;
      this.m_rotationDirectionImageAnnotation = null;

      base.Dispose();
    }

    protected override void HandleLightningChartResize() {
      base.HandleLightningChartResize();
      // A resize changes the margins rectangle, so all three annotation groups are rebuilt and
      // repositioned.
      this.InvokeIfRequired(() => this.InitializeAndUpdateAnnotations(true, true, true));
    }

    private void RegisterOrbitChartEvents() {
      this.m_orbitChart.ProbesOrientationChanged += this.OnOrbitChartProbesOrientationChanged;
      this.m_orbitChart.MachineReferenceDirectionChanged += this.OnOrbitChartMachineReferenceDirectionChanged;
      this.m_orbitChart.RotationDirectionChanged += this.OnOrbitChartRotationDirectionChanged;
    }

    private void UnregisterOrbitChartEvents() {
      this.m_orbitChart.ProbesOrientationChanged -= this.OnOrbitChartProbesOrientationChanged;
      this.m_orbitChart.MachineReferenceDirectionChanged -= this.OnOrbitChartMachineReferenceDirectionChanged;
      this.m_orbitChart.RotationDirectionChanged -= this.OnOrbitChartRotationDirectionChanged;
    }

    private void GetRotationDirectionInfo(out Image image, out string abbreviation) {
      // NotApplicable shows the counter-clockwise image and text; any other value throws
      // NotSupportedException, which also applies when the constructor calls this method.
      switch (this.m_orbitChart.RotationDirection) {
        case RotationDirection.Clockwise:
          image = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CW_Image;
          abbreviation = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CW;
          break;
        case RotationDirection.NotApplicable:
        case RotationDirection.CounterClockwise:
          image = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CCW_Image;
          abbreviation = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CCW;
          break;
        default:
          throw new NotSupportedException("This rotation direction type is not supported: " + this.m_orbitChart.RotationDirection.GetLocalizedString());
      }
    }

    /// <summary>
    /// Each flag selects one annotation group to recreate and place; groups whose flag is false
    /// keep their current annotations and positions.
    /// </summary>
    private void InitializeAndUpdateAnnotations(bool treatProbeAnnotations, bool treatMachineReferenceAnnotation, bool treatRotationDirectionAnnotations) {
      if (this.m_orbitChart == null) {
        return;
      }

      // BeginUpdate and EndUpdate batch all annotation changes into one redraw, and the finally
      // block ends the batch even if a helper or GetRotationDirectionInfo throws.
      this.LightningChart.BeginUpdate();
      try {
        // Computed once and shared by all groups, so every annotation is placed against the same
        // rectangle.
        var viewMarginRect = this.LightningChart.ViewXY.GetMarginsRect(true);

        if (treatProbeAnnotations) {
          // Old probe boxes are removed from the chart before the list is cleared; otherwise they
          // would stay drawn with nothing left referring to them.
          this.m_probeAnnotationInfos
            .Select(i => i.Annotation)
            .ForEach((a) => this.LightningChart.ViewXY.Annotations.Remove(a));
          this.m_probeAnnotationInfos.Clear();

          // A null ProbesOrientation leaves the chart with no probe boxes.
          if (this.m_orbitChart.ProbesOrientation != null) {
            foreach (var probeOrientation in this.m_orbitChart.ProbesOrientation) {
              // The dictionary key becomes the box text and the value its angle.
              this.InitializeProbeAnnotation(probeOrientation.Key, probeOrientation.Value);
            }

            this.UpdateProbeAnnotations(viewMarginRect);
          }
        }

        if (treatMachineReferenceAnnotation) {
          LightningChartHelper.InitializeMachineReferenceDirectionAnnotation(this.LightningChart, ref this.m_machineReferenceDirectionAnnotation, this.m_orbitChart.MachineReferenceDirection);
          LightningChartHelper.UpdateMachineReferenceDirectionAnnotation(this.LightningChart, viewMarginRect, this.m_machineReferenceDirectionAnnotation);
        }

        if (treatRotationDirectionAnnotations) {
          this.GetRotationDirectionInfo(out var image, out var abbreviation);

          LightningChartHelper.InitializeRotationDirectionAnnotationsXy(this.LightningChart, ref this.m_rotationDirectionTextAnnotation, ref this.m_rotationDirectionImageAnnotation, abbreviation, image);
          LightningChartHelper.UpdateRotationDirectionAnnotationsXy(this.LightningChart, viewMarginRect, this.m_rotationDirectionTextAnnotation, this.m_rotationDirectionImageAnnotation, ROTATION_DIRECTION_IMAGE_VERTICAL_OFFSET);
        }
      } finally {
        this.LightningChart.EndUpdate();
      }
    }

    /// <summary>
    /// Creates a fixed-size white box with a black border, placed in screen coordinates and with
    /// all user interaction disabled. It adds the box to the chart and records its angle after
    /// converting it to the mathematical convention and radians.
    /// </summary>
    private void InitializeProbeAnnotation(string text, AngleValue angleValue) {
      var annotation = new AnnotationXY {
        Style = AnnotationStyle.Rectangle,
        Sizing = AnnotationXYSizing.ScreenCoordinates,
        SizeScreenCoords = {
          Width = PROBE_ORIENTATION_ANNOTATION_SIZE,
          Height = PROBE_ORIENTATION_ANNOTATION_SIZE
        },
        LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates,
        Shadow = { Visible = false },
        Text = text,
        Fill = {
          Color = Color.White,
          Style = RectFillStyle.ColorOnly,
          GradientFill = GradientFill.Solid
        },
        BorderVisible = true,
        BorderLineStyle = {
          Color = Color.Black,
          Pattern = LinePattern.Solid,
          Width = 1
        },
        ClipInsideGraph = false,
        AllowUserInteraction = false,
        AllowDragging = false,
        AllowResize = false,
        AllowRotate = false,
        AllowTargetMove = false,
        AllowAnchorAdjust = false,
        Highlight = Highlight.None
      };


      this.LightningChart.ViewXY.Annotations.Add(annotation);

      this.m_probeAnnotationInfos.Add(new ProbeAnnotationInfo(annotation, angleValue.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertTo(SystemUnitsProvider.Units.Radian).Value));
    }

    /// <summary>
    /// Example: for a 400 by 300 rectangle at the origin, minRadius is 150. At 45 degrees
    /// ComputeAmplitude gives about 212.1, so x and y are 150 and the centre moves from (200, 150)
    /// to (350, 0). The top check then pushes Y to 7.5.
    /// </summary>
    private void UpdateProbeAnnotations(Rectangle viewMarginRect) {
      foreach (var probeAnnotationInfo in this.m_probeAnnotationInfos) {
        var angleInRadian = probeAnnotationInfo.AngleInRadian;

        const double offsetFromEdge = 0;
        // Half the shorter side, so the square used by ComputeAmplitude fits inside the rectangle.
        var minRadius = Math.Min(viewMarginRect.Width, viewMarginRect.Height) / 2.0 - offsetFromEdge;
        var radius = ComputeAmplitude(angleInRadian, minRadius);
        LantariaMath.ConvertPolarToCartesianCoordinates(radius, angleInRadian, out var x, out var y);

        var newOrbitCenterX = (viewMarginRect.Left + viewMarginRect.Right) / 2.0;
        var resultingRadialOffsetX = newOrbitCenterX + x;

        var newOrbitCenterY = (viewMarginRect.Top + viewMarginRect.Bottom) / 2.0;
        // Screen Y grows downward, so y is subtracted to place positive angles above the centre.
        var resultingRadialOffsetY = newOrbitCenterY - y;

        var annotationHalfWidth = probeAnnotationInfo.Annotation.SizeScreenCoords.Width;
        var annotationHalfHeight = probeAnnotationInfo.Annotation.SizeScreenCoords.Height;

        // These four checks push the box centre back so the whole box stays inside the margins
        // rectangle.
        if (resultingRadialOffsetX - annotationHalfWidth / 2.0 < viewMarginRect.Left) {
          resultingRadialOffsetX = viewMarginRect.Left + annotationHalfWidth / 2.0;
        }

        if (resultingRadialOffsetX + annotationHalfWidth / 2.0 > viewMarginRect.Right) {
          resultingRadialOffsetX = viewMarginRect.Right - annotationHalfWidth / 2.0;
        }

        if (resultingRadialOffsetY - annotationHalfHeight / 2.0 < viewMarginRect.Top) {
          resultingRadialOffsetY = viewMarginRect.Top + annotationHalfHeight / 2.0;
        }

        if (resultingRadialOffsetY + annotationHalfHeight / 2.0 > viewMarginRect.Bottom) {
          resultingRadialOffsetY = viewMarginRect.Bottom - annotationHalfHeight / 2.0;
        }

        probeAnnotationInfo.Annotation.LocationScreenCoords.X = (float)resultingRadialOffsetX;
        probeAnnotationInfo.Annotation.LocationScreenCoords.Y = (float)resultingRadialOffsetY;
      }
    }

    /// <summary>
    /// Returns the distance from the centre to the edge of a square whose half-side is radius,
    /// along the given angle. The angle is folded into 0 to 90 degrees, then measured from the
    /// nearer axis. For example, 30 degrees gives radius / cos(30°) ≈ 1.155 × radius. A negative
    /// angle gives a negative remainder in C#, so its absolute value is used, which is valid since
    /// the square is symmetric about both axes.
    /// </summary>
    private static double ComputeAmplitude(float orientationInRadian, double radius) {
      var orientationIn90DegreeSectors = Math.Abs(orientationInRadian % (0.5 * Math.PI));
      if (orientationIn90DegreeSectors <= 0.25 * Math.PI) {
        return radius / Math.Cos(orientationIn90DegreeSectors);
      } else {
        return radius / Math.Cos(0.5 * Math.PI - orientationIn90DegreeSectors);
      }
    }

    /// <summary>
    /// Each handler rebuilds only the annotation group that its event concerns.
    /// </summary>
    private void OnOrbitChartProbesOrientationChanged(OrbitChart sender, EventArgs args) {
      this.InitializeAndUpdateAnnotations(true, false, false);
    }

    private void OnOrbitChartMachineReferenceDirectionChanged(OrbitChart sender, EventArgs args) {
      this.InitializeAndUpdateAnnotations(false, true, false);
    }

    private void OnOrbitChartRotationDirectionChanged(OrbitChart sender, EventArgs args) {
      this.InitializeAndUpdateAnnotations(false, false, true);
    }

    /// <summary>
    /// Immutable pair of a probe box and its angle in radians, mathematical convention.
    /// </summary>
    private class ProbeAnnotationInfo {
      public AnnotationXY Annotation { get; }


      public float AngleInRadian { get; }


      public ProbeAnnotationInfo(AnnotationXY annotation, float angleInRadian) {
        this.Annotation = annotation;
        this.AngleInRadian = angleInRadian;
      }
    }
  }
}
