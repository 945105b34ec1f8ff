/*
 * Keeps a shaft centerline chart's machine reference direction marker and its rotation direction
 * text and image placed on the plot area. The constructor reserves top margin for the rotation
 * image, creates the rotation annotations and subscribes to the chart's change events. Each event
 * rebuilds only its own group through InitializeAndUpdateAnnotations. A resize rebuilds both
 * groups, because their positions are screen pixels derived from the current margins rectangle.
 */
using System;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Views;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using Color=System.Drawing.Color;
using Rectangle=System.Drawing.Rectangle;
using Image=System.Drawing.Image;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning {
  public class LightningShaftCenterlineChartAdapter : LightningCartesian2DChartAdapter {
    /// <summary>
    /// Gap in pixels added below the rotation image height for the minimum top margin, also passed
    /// to the helper as the image's vertical offset.
    /// </summary>
    private const float ROTATION_DIRECTION_IMAGE_VERTICAL_OFFSET = 5f;

    private readonly ShaftCenterlineChart m_shaftCenterlineChart;

    private AnnotationXY m_machineReferenceDirectionAnnotation;
    private AnnotationXY m_rotationDirectionTextAnnotation;
    private AnnotationXY m_rotationDirectionImageAnnotation;
    /// <summary>
    /// Set once at construction from the image for the rotation direction at that moment; later
    /// rotation changes do not recompute it.
    /// </summary>
    private readonly int m_minViewTopMargin;

    protected override int MinViewTopMargin => this.m_minViewTopMargin;

    public LightningShaftCenterlineChartAdapter(ShaftCenterlineChart shaftCenterlineChart) : base(shaftCenterlineChart) {
      this.m_shaftCenterlineChart = shaftCenterlineChart;

      this.GetRotationDirectionInfo(out var rotationDirectionImage, out var rotationDirectionAbbreviation);
      // For example, a 20 pixel high image gives 25.
      this.m_minViewTopMargin = (int)(rotationDirectionImage.Height + ROTATION_DIRECTION_IMAGE_VERTICAL_OFFSET);
      this.InvokeIfRequired(() => {
        var margins = this.LightningChart.ViewXY.Margins;
        // Math.Max only raises the top margin and keeps a larger existing one.
        this.LightningChart.ViewXY.Margins = new System.Windows.Forms.Padding(margins.Left, Math.Max(this.m_minViewTopMargin, margins.Top), margins.Right, margins.Bottom);
        LightningChartHelper.InitializeRotationDirectionAnnotationsXy(this.LightningChart, ref this.m_rotationDirectionTextAnnotation, ref this.m_rotationDirectionImageAnnotation, rotationDirectionAbbreviation, rotationDirectionImage);
      });

      this.RegisterShaftCenterlineChartEvents();
    }

    public override void Dispose() {
      // Unsubscribing first means chart events no longer reach this adapter while its annotations
      // are released.
      this.UnregisterShaftCenterlineChartEvents();

      this.m_machineReferenceDirectionAnnotation = null;
      this.m_rotationDirectionTextAnnotation = null;
      this.m_rotationDirectionImageAnnotation = null;

      base.Dispose();
    }

    protected override void HandleLightningChartResize() {
      base.HandleLightningChartResize();
      // A resize changes the margins rectangle, so both groups are recreated and repositioned.
      this.InvokeIfRequired(() => this.InitializeAndUpdateAnnotations(true, true));
    }

    private void RegisterShaftCenterlineChartEvents() {
      this.m_shaftCenterlineChart.MachineReferenceDirectionChanged += this.OnShaftCenterlineChartMachineReferenceDirectionChanged;
      this.m_shaftCenterlineChart.RotationDirectionChanged += this.OnShaftCenterlineChartRotationDirectionChanged;
    }

    private void UnregisterShaftCenterlineChartEvents() {
      this.m_shaftCenterlineChart.MachineReferenceDirectionChanged -= this.OnShaftCenterlineChartMachineReferenceDirectionChanged;
      this.m_shaftCenterlineChart.RotationDirectionChanged -= this.OnShaftCenterlineChartRotationDirectionChanged;
    }

    private void GetRotationDirectionInfo(out Image image, out string abbreviation) {
      // NotApplicable uses the counter-clockwise image and text; any other value throws
      // NotSupportedException, also from the constructor.
      switch (this.m_shaftCenterlineChart.RotationDirection) {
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
          throw new NotSupportedException("This rotation direction type is not supported: " + this.m_shaftCenterlineChart.RotationDirection.GetLocalizedString());
      }
    }

    /// <summary>
    /// Each flag selects one annotation group to recreate and position; the other group is left as
    /// it is.
    /// </summary>
    private void InitializeAndUpdateAnnotations(bool treatMachineReferenceAnnotation, bool treatRotationDirectionAnnotations) {
      if (this.m_shaftCenterlineChart == null) {
        return;
      }

      // Batches the changes into one redraw; the finally block ends the batch even if a helper
      // throws.
      this.LightningChart.BeginUpdate();
      try {
        // Computed once so both groups are placed against the same rectangle.
        var viewMarginRect = this.LightningChart.ViewXY.GetMarginsRect(true);
        if (treatMachineReferenceAnnotation) {
          LightningChartHelper.InitializeMachineReferenceDirectionAnnotation(this.LightningChart, ref this.m_machineReferenceDirectionAnnotation, this.m_shaftCenterlineChart.MachineReferenceDirection);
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
    /// Each handler rebuilds only the group its event concerns.
    /// </summary>
    private void OnShaftCenterlineChartMachineReferenceDirectionChanged(ShaftCenterlineChart sender, EventArgs args) {
      this.InitializeAndUpdateAnnotations(true, false);
    }

    private void OnShaftCenterlineChartRotationDirectionChanged(ShaftCenterlineChart sender, EventArgs args) {
      this.InitializeAndUpdateAnnotations(false, true);
    }
  }
}
