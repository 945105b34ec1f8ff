/*
 * Abstract base for a chart surface hosted in a WinForms Control. It keeps the owner and a page
 * count, and exposes input and resize events that derived implementations raise through the
 * protected Notify methods. Rendering, UI-thread marshalling, hit testing and chart and header
 * management are left to subclasses. Most events pass this control as sender, but NotifyMouseMove
 * and NotifyKeyUp pass a chart instead, so handlers of those two events cannot assume the sender
 * is the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public abstract class ChartControl : IDisposable
    {
        #region Fields

        /// <summary>
        /// Movement threshold, in the coordinate units of the compared points, that
        /// IsConsideredAsDrag must exceed on at least one axis.
        /// </summary>
        private const int DRAG_DISTANCE = 3;

        private int _pageCount;

        #endregion

        #region Constructors

        protected ChartControl(Control owner)
        {
            if(owner == null)
            {
                throw new ArgumentNullException(nameof(owner));
            }

            Owner = owner;
            // A new control starts with a single page.
            _pageCount = 1;
        }

        #endregion

        #region Events

        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event EventHandler<ChartControlMouseEventArgs> MouseClick;
        public event EventHandler<ChartControlMouseEventArgs> MouseDoubleClick;
        public event KeyEventHandler KeyUp;
        public event KeyEventHandler KeyDown;
        public event EventHandler Resize;

        public event EventHandler MouseLeave;

        #endregion

        #region Properties

        protected Control Owner { get; }

        public abstract Size Size { get; }
        /// <summary>
        /// Each read goes through the abstract Size, so it reflects the subclass's current size.
        /// </summary>
        public int Height => Size.Height;

        public abstract int ChartCount { get; }

        public virtual int PageCount
        {
            get => _pageCount;

            set
            {
                // Setting the same count does nothing, so CurrentPage is not touched.
                if(value == _pageCount)
                {
                    return;
                }

                // The current page is clamped before the new count is stored, so the clamp runs
                // while PageCount still reports the old value; with 5 pages, current page 4 and a
                // new count of 2, CurrentPage becomes 2 and then the count becomes 2. Zero and
                // negative counts are not rejected here.
                if(CurrentPage > value)
                {
                    CurrentPage = value;
                }

                _pageCount = value;
            }
        }

        public abstract int CurrentPage { get; set; }

        public virtual bool UseHardwareAcceleration { get; set; }

        public abstract bool IsReady { get; }

        #endregion

        #region Methods

        public abstract Bitmap RenderToBitmap(int width, int height, int titleHeight);

        public abstract void Invoke(Action action);

        public abstract void BeginInvoke(Action action);

        public abstract void ImmediateRefresh();

        public abstract HitTestResult HitTest(Chart chart);

        public abstract void AddChart(Chart chart);

        public abstract void RemoveChart(Chart chart);

        public abstract Chart GetChart(int index);

        public abstract Chart GetChart(Point point);

        public abstract void UpdateElementHeader(IChartPageLayoutElement element);

        public abstract void UpdateElementHeaderText(IChartPageLayoutElement element);

        public abstract void RemoveElementHeader(IChartPageLayoutElement element);

        public abstract void SetChartControlPosition();

        public abstract void Invalidate();

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// The test is strictly greater than DRAG_DISTANCE on either axis: a move from (10,10) to
        /// (13,12) counts as a click, while (10,10) to (14,10) counts as a drag.
        /// </summary>
        public static bool IsConsideredAsDrag(Point beginPosition, Point endPosition)
        {
            return Math.Abs(endPosition.X - beginPosition.X) > DRAG_DISTANCE ||
                   Math.Abs(endPosition.Y - beginPosition.Y) > DRAG_DISTANCE;
        }

        #endregion

        #region Non-public methods

        protected void NotifyMouseUp(MouseEventArgs args)
        {
            MouseUp?.Invoke(this, args);
        }

        protected void NotifyMouseDown(MouseEventArgs args)
        {
            MouseDown?.Invoke(this, args);
        }

        /// <summary>
        /// The chart, not this control, is passed as sender.
        /// </summary>
        protected void NotifyMouseMove(Chart chart, MouseEventArgs args)
        {
            MouseMove?.Invoke(chart, args);
        }

        protected void NotifyMouseClick(MouseEventArgs args, HitTestResult hitTestResult)
        {
            // The raw mouse arguments are paired with the hit-test result, so click handlers
            // receive both in one object.
            MouseClick?.Invoke(this, new ChartControlMouseEventArgs(args, hitTestResult));
        }
        
        protected void NotifyMouseDoubleClick(MouseEventArgs args, HitTestResult hitTestResult)
        {
            MouseDoubleClick?.Invoke(this, new ChartControlMouseEventArgs(args, hitTestResult));
        }

        /// <summary>
        /// As with MouseMove, the chart is the sender here.
        /// </summary>
        protected void NotifyKeyUp(Chart chart, KeyEventArgs args)
        {
            KeyUp?.Invoke(chart, args);
        }

        protected void NotifyKeyDown(KeyEventArgs args)
        {
            KeyDown?.Invoke(this, args);
        }

        protected void NotifyResize()
        {
            Resize?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyMouseLeave(EventArgs eventArgs)
        {
            MouseLeave?.Invoke(this, eventArgs);
        }

        #endregion
    }

    /// <summary>
    /// Event data that carries the original mouse arguments together with the hit-test result of
    /// the click.
    /// </summary>
    public class ChartControlMouseEventArgs : EventArgs
    {
        public MouseEventArgs MouseEventArgs { get; private set; }

        public HitTestResult HitTestResult { get; private set; }

        public ChartControlMouseEventArgs(MouseEventArgs mouseEventArgs, HitTestResult hitTestResult)
        {
            MouseEventArgs = mouseEventArgs;
            HitTestResult = hitTestResult;
        }
    }
}
