using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Element placed at a row and column of a ChartPageLayout. Row and Column apply only after
    /// SetLayout. DetachFromLayout raises DetachingFromLayout before it detaches and
    /// DetachedFromLayout after. Subscribers should handle both events, because the element's
    /// Layout reference changes between them. Dispose should be called only once the element is
    /// detached, so layout event handlers do not run on a disposed element.
    /// </summary>
    public interface IChartPageLayoutElement : IDisposable
    {
        /// <summary>
        /// Event occurs when the layout element is about to detach from a layout.
        /// </summary>
        event EventHandler DetachingFromLayout;

        /// <summary>
        /// Event occurs when the layout element is detached from a layout.
        /// </summary>
        event EventHandler DetachedFromLayout;

        /// <summary>
        /// Event occurs when the layout element is attached to a layout.
        /// </summary>
        event EventHandler AttachedToLayout;

        /// <summary>
        /// Occurs when the <see cref="ChartPageLayoutElement.HeaderText"/> has been changed.
        /// </summary>
        event EventHandler<IChartPageLayoutElement, EventArgs> HeaderTextChanged;

        /// <summary>
        /// Occurs when the <see cref="ChartPageLayoutElement.HeaderVisible"/> has been changed.
        /// </summary>
        event EventHandler<IChartPageLayoutElement, EventArgs> HeaderVisibleChanged;

        /// <summary>
        /// Returns the row.
        /// </summary>
        int Row { get; }

        /// <summary>
        /// Returns the column.
        /// </summary>
        int Column { get; }

        /// <summary>
        /// Returns the charts.
        /// </summary>
        IEnumerable<Chart> Charts { get; }

        /// <summary>
        /// Returns the <see cref="IAxisSystemElement"/>.
        /// </summary>
        IAxisSystemElement AxisSystemElement { get; }

        /// <summary>
        /// Returns this <see cref="ChartPageLayoutElement"/>'s parent <see cref="Layout"/>.
        /// </summary>
        ChartPageLayout Layout { get; }

        /// <summary>
        /// Returns the (optional) <see cref="ChartPageLayoutElement"/> header text.
        /// </summary>
        string HeaderText { get; }

        /// <summary>
        /// Returns whether the header of the <see cref="ChartPageLayoutElement"/> should be displayed.
        /// </summary>
        bool HeaderVisible { get; }

        
        /// <summary>
        /// Sets the <see cref="ChartPageLayout"/> reference.
        /// </summary>
        /// <param name="layout">The <see cref="ChartPageLayout"/> this <see cref="ChartPageLayoutElement"/> is a part of.</param>
        /// <param name="row">The row index of the given <paramref name="layout"/>, where this <see cref="ChartPageLayoutElement"/> is inserted.</param>
        /// <param name="column">The column index of the given <paramref name="layout"/>, where this <see cref="ChartPageLayoutElement"/> is inserted.</param>
        void SetLayout(ChartPageLayout layout, int row, int column);

        /// <summary>
        /// Detaches this <see cref="ChartPageLayoutElement"/> from its <see cref="ChartPageLayout"/>.
        /// </summary>
        void DetachFromLayout();

        /// <summary>
        /// Moves this <see cref="ChartPageLayoutElement"/> to another position in its <see cref="Layout"/>.
        /// </summary>
        /// <param name="row">The target row.</param>
        /// <param name="column">The target column.</param>
        void Move(int row, int column);

        /// <summary>
        /// Refreshes the chart content.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Re-applies HeaderText and HeaderVisible to the displayed header.
        /// </summary>
        void UpdateHeader();
    }
}
