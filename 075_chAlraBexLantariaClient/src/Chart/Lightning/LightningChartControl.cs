using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningChartControl : ChartControl
    {
        private readonly Panel _container;
        private readonly List<Chart> _charts = new List<Chart>();
        private readonly object _chartsLock = new object();
        private int _currentPage = 1;
        private bool _isDisposed;

        public LightningChartControl(Control owner, bool useHardwareAcceleration)
            : base(owner)
        {
            UseHardwareAcceleration = useHardwareAcceleration;
            _container = new Panel
                         {
                             Dock = DockStyle.None,
                             Location = Point.Empty,
                             Size = owner.ClientSize
                         };
            owner.Controls.Add(_container);
            owner.Resize += OnOwnerResize;
            _container.Resize += OnContainerResize;
            _container.MouseLeave += OnContainerMouseLeave;
        }

        public override Size Size => Owner.ClientSize;

        public override int ChartCount
        {
            get
            {
                lock (_chartsLock)
                {
                    return _charts.Count;
                }
            }
        }

        public override int PageCount
        {
            get => base.PageCount;
            set
            {
                base.PageCount = value;
                SetChartControlPosition();
            }
        }

        public override int CurrentPage
        {
            get => _currentPage;
            set
            {
                _currentPage = Math.Max(1, Math.Min(value, PageCount));
                SetChartControlPosition();
            }
        }

        public override bool IsReady => !_isDisposed && Owner.IsHandleCreated && !Owner.IsDisposed;

        public override Bitmap RenderToBitmap(int width, int height, int titleHeight)
        {
            var bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            Invoke(() =>
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(Color.White);
                    }

                    int pageHeight = Math.Max(1, Owner.ClientSize.Height);
                    int top = -(_currentPage - 1) * pageHeight;
                    float scaleX = (float) width / Math.Max(1, _container.Width);
                    float scaleY = (float) (height - titleHeight) / pageHeight;
                    foreach (Control panel in _container.Controls.Cast<Control>().Where(c => c.Visible && c.Width > 0 && c.Height > 0))
                    {
                        var bounds = new Rectangle((int) (panel.Left * scaleX),
                                                   titleHeight + (int) ((panel.Top + top) * scaleY),
                                                   Math.Max(1, (int) (panel.Width * scaleX)),
                                                   Math.Max(1, (int) (panel.Height * scaleY)));
                        if (bounds.Bottom <= titleHeight || bounds.Top >= height)
                        {
                            continue;
                        }

                        using (var panelBitmap = new Bitmap(panel.Width, panel.Height))
                        {
                            panel.DrawToBitmap(panelBitmap, new Rectangle(0, 0, panel.Width, panel.Height));
                            using (var graphics = Graphics.FromImage(bitmap))
                            {
                                graphics.DrawImage(panelBitmap, bounds);
                            }
                        }
                    }
                });
            return bitmap;
        }

        public override void Invoke(Action action)
        {
            if (Owner.InvokeRequired)
            {
                Owner.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public override void BeginInvoke(Action action)
        {
            if (Owner.IsHandleCreated)
            {
                Owner.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public override void ImmediateRefresh()
        {
            Invoke(() => _container.Refresh());
        }

        public override HitTestResult HitTest(Chart chart)
        {
            var result = new HitTestResult { ChartObject = chart, ChartElement = LantariaChartElement.Unknown };
            if (!(chart?.ChartAdapter is LightningChartAdapter chartAdapter) || chartAdapter.LightningChart == null)
            {
                return result;
            }

            LightningChart lightningChart = chartAdapter.LightningChart;
            Point point = lightningChart.PointToClient(Control.MousePosition);
            if (!lightningChart.ClientRectangle.Contains(point))
            {
                return result;
            }

            foreach (ChartAxis chartAxis in chart.ChartAxes)
            {
                if (chartAxis?.AxisAdapter is LightningAxisXyAdapter axisXyAdapter &&
                    axisXyAdapter.LightningAxisXy.GetActiveAxisArea().Contains(point))
                {
                    result.ChartElement = LantariaChartElement.Axis;
                    result.ChartElementObject = axisXyAdapter.LightningAxisXy;
                    return result;
                }
            }

            if (lightningChart.ActiveView == ActiveView.ViewXY && !lightningChart.ViewXY.IsPositionOverGraphArea(point.X, point.Y))
            {
                result.ChartElement = LantariaChartElement.Unknown;
                result.ChartElementObject = lightningChart;
                return result;
            }

            result.ChartElement = LantariaChartElement.ChartWall;
            result.ChartElementObject = lightningChart;
            return result;
        }

        public override void AddChart(Chart chart)
        {
            if (!(chart.ChartAdapter is LightningChartAdapter chartAdapter))
            {
                throw new NotSupportedException($"Only {nameof(LightningChartAdapter)} is supported.");
            }

            lock (_chartsLock)
            {
                if (_charts.Contains(chart))
                {
                    return;
                }

                _charts.Add(chart);
            }

            Invoke(() =>
                {
                    Control panel = chartAdapter.LightningChart.Parent;
                    if (panel != null && panel.Parent != _container)
                    {
                        _container.Controls.Add(panel);
                    }
                });
            RegisterChartAdapterEvents(chartAdapter);
        }

        public override void RemoveChart(Chart chart)
        {
            lock (_chartsLock)
            {
                if (!_charts.Remove(chart))
                {
                    return;
                }
            }

            if (chart.ChartAdapter is LightningChartAdapter chartAdapter)
            {
                UnregisterChartAdapterEvents(chartAdapter);
                Invoke(() =>
                    {
                        Control panel = chartAdapter.LightningChart?.Parent;
                        if (panel != null && panel.Parent == _container)
                        {
                            _container.Controls.Remove(panel);
                        }
                    });
            }
        }

        public override Chart GetChart(int index)
        {
            lock (_chartsLock)
            {
                return _charts[index];
            }
        }

        public override Chart GetChart(Point point)
        {
            lock (_chartsLock)
            {
                return _charts.FirstOrDefault(chart =>
                    chart.ChartAdapter is LightningChartAdapter chartAdapter &&
                    chartAdapter.LightningChart?.Parent != null &&
                    chartAdapter.LightningChart.Parent.Visible &&
                    chartAdapter.LightningChart.Parent.Bounds.Contains(point));
            }
        }

        public override void UpdateElementHeader(IChartPageLayoutElement element)
        {
            foreach (var chartAdapter in element.Charts.Select(c => c.ChartAdapter).OfType<LightningChartAdapter>())
            {
                chartAdapter.UpdateHeader();
            }
        }

        public override void UpdateElementHeaderText(IChartPageLayoutElement element)
        {
            UpdateElementHeader(element);
        }

        public override void RemoveElementHeader(IChartPageLayoutElement element)
        {
            UpdateElementHeader(element);
        }

        public override void SetChartControlPosition()
        {
            if (_isDisposed)
            {
                return;
            }

            Invoke(() =>
                {
                    Size ownerSize = Owner.ClientSize;
                    _container.SetBounds(0,
                                         -(_currentPage - 1) * ownerSize.Height,
                                         ownerSize.Width,
                                         ownerSize.Height * Math.Max(1, PageCount));
                });
        }

        public override void Invalidate()
        {
            Invoke(() => _container.Invalidate(true));
        }

        public override void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;
            Owner.Resize -= OnOwnerResize;
            _container.Resize -= OnContainerResize;
            _container.MouseLeave -= OnContainerMouseLeave;

            lock (_chartsLock)
            {
                foreach (var chartAdapter in _charts.Select(c => c.ChartAdapter).OfType<LightningChartAdapter>())
                {
                    UnregisterChartAdapterEvents(chartAdapter);
                }

                _charts.Clear();
            }

            Invoke(() =>
                {
                    Owner.Controls.Remove(_container);
                    _container.Dispose();
                });
            base.Dispose();
        }

        private Chart GetChart(LightningChartAdapter chartAdapter)
        {
            lock (_chartsLock)
            {
                return _charts.FirstOrDefault(c => ReferenceEquals(c.ChartAdapter, chartAdapter));
            }
        }

        private void RegisterChartAdapterEvents(LightningChartAdapter chartAdapter)
        {
            chartAdapter.MouseClick += OnChartAdapterMouseClick;
            chartAdapter.MouseDoubleClick += OnChartAdapterMouseDoubleClick;
            chartAdapter.MouseDown += OnChartAdapterMouseDown;
            chartAdapter.MouseUp += OnChartAdapterMouseUp;
            chartAdapter.MouseMove += OnChartAdapterMouseMove;
            chartAdapter.KeyUp += OnChartAdapterKeyUp;
            chartAdapter.KeyDown += OnChartAdapterKeyDown;
        }

        private void UnregisterChartAdapterEvents(LightningChartAdapter chartAdapter)
        {
            chartAdapter.MouseClick -= OnChartAdapterMouseClick;
            chartAdapter.MouseDoubleClick -= OnChartAdapterMouseDoubleClick;
            chartAdapter.MouseDown -= OnChartAdapterMouseDown;
            chartAdapter.MouseUp -= OnChartAdapterMouseUp;
            chartAdapter.MouseMove -= OnChartAdapterMouseMove;
            chartAdapter.KeyUp -= OnChartAdapterKeyUp;
            chartAdapter.KeyDown -= OnChartAdapterKeyDown;
        }

        private void OnChartAdapterMouseClick(object sender, MouseEventArgs args)
        {
            NotifyMouseClick(args, HitTest(GetChart((LightningChartAdapter) sender)));
        }

        private void OnChartAdapterMouseDoubleClick(object sender, MouseEventArgs args)
        {
            NotifyMouseDoubleClick(args, HitTest(GetChart((LightningChartAdapter) sender)));
        }

        private void OnChartAdapterMouseDown(object sender, MouseEventArgs args)
        {
            NotifyMouseDown(args);
        }

        private void OnChartAdapterMouseUp(object sender, MouseEventArgs args)
        {
            NotifyMouseUp(args);
        }

        private void OnChartAdapterMouseMove(object sender, MouseEventArgs args)
        {
            NotifyMouseMove(GetChart((LightningChartAdapter) sender), args);
        }

        private void OnChartAdapterKeyUp(object sender, KeyEventArgs args)
        {
            NotifyKeyUp(GetChart((LightningChartAdapter) sender), args);
        }

        private void OnChartAdapterKeyDown(object sender, KeyEventArgs args)
        {
            NotifyKeyDown(args);
        }

        private void OnOwnerResize(object sender, EventArgs eventArgs)
        {
            SetChartControlPosition();
        }

        private void OnContainerResize(object sender, EventArgs eventArgs)
        {
            NotifyResize();
        }

        private void OnContainerMouseLeave(object sender, EventArgs eventArgs)
        {
            NotifyMouseLeave(eventArgs);
        }
    }
}
