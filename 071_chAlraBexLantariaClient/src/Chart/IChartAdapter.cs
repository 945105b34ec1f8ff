using System;
using ch.AlraBex.Lantaria.Client.Plot;
using Orientation = System.Windows.Forms.Orientation;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Base interface for a <see cref="ChartPageLayoutElement"/> adapter that should override charting library behavior or adapt chart type and element display.
    /// </summary>
    public interface IChartAdapter : IDisposable
    {
        /// <summary>
        /// Occurs when a resizing happened.
        /// </summary>
        event EventHandler ChartResized;

        /// <summary>
        /// The left position given in percent (between 0 and 100), relative to the parent layout control. 
        /// </summary>
        float LeftLocationInPercent { get; set; }

        /// <summary>
        /// The top position given in percent (between 0 and 100), relative to the parent layout control. 
        /// </summary>
        float TopLocationInPercent { get; set; }

        /// <summary>
        /// The height given in percent (between 0 and 100) relative to the parent layout control. 
        /// </summary>
        float HeightInPercent { get; set; }

        /// <summary>
        /// The width given in percent (between 0 and 100) relative to the parent layout control. 
        /// </summary>
        float WidthInPercent { get; set; }

        /// <summary>
        /// Returns or sets inner <see cref="Chart"/> <see cref="Margins"/>.
        /// </summary>
        Margins Margins { get; set; }

        /// <summary>
        /// Returns or sets inner <see cref="Chart"/> padding (outer while maintaining padding, inner instead of aspect).
        /// </summary>
        Margins Padding { get; set; }

        /// <summary>
        /// Returns or sets the bounds (if any) of the axes in the charting element. If <see cref="ChartAdapter.BoundsMode"/> is not <see cref="BoundsMode.None"/>, 
        /// the axes will be modified so that their plots do not exceed the bounds of the <see cref="Chart"/>'s outer client area.
        /// The exact behaviour of <see cref="BoundsMode.Fit"/> and <see cref="BoundsMode.Stretch"/> can be customized in overriden methods.
        /// </summary>
        BoundsMode BoundsMode { get; set; }

        /// <summary>
        /// Returns the <see cref="Chart"/> associated with this interface.
        /// </summary>
        Chart Chart { get; }

        /// <summary>
        /// Updates the proper component visibility based on current clause in the chart settings.
        /// </summary>
        void UpdateComponentVisibility();

        /// <summary>
        /// Updates the <see cref="ChartPageLayout"/> error message.
        /// </summary>
        /// <param name="errorMessage">The error message to display.</param>
        void SetErrorMessage(string errorMessage);

        /// <summary>
        /// Notifies the chart adapter that the underlying chart has been attached to a layout.
        /// </summary>
        void HandleChartAttachedToLayout();

        /// <summary>
        /// Notifies the chart adapter that the underlying chart has been detached from a layout.
        /// </summary>
        void HandleChartDetachedFromLayout();

        /// <summary>
        /// Returns the corresponding <see cref="ChartAxis"/>.
        /// </summary>
        /// <param name="hitTestResult">The hit test result which was used to get the axis.</param>
        /// <returns>The <see cref="ChartAxis"/>.</returns>
        ChartAxis GetChartAxis(HitTestResult hitTestResult);

        /// <summary>
        /// Locks the underlying chart control against updates.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// Resumes updates of the underlying chart control.
        /// </summary>
        void EndUpdate();

        /// <summary>
        /// Returns the height of the view of the underlying chart element.
        /// </summary>
        /// <returns>The view height, in pixels</returns>
        int GetViewHeight();
    }
}
