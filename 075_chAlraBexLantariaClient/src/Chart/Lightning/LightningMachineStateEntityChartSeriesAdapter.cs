using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningMachineStateEntityChartSeriesAdapter : LightningChartSeriesAdapter, IMachineStateEntityChartSeriesAdapter
    {
        private const float STATE_LINE_WIDTH = 8f;
        private const double LINE_CENTER_OFFSET = 0.5;

        private readonly MachineStateEntityChartSeries _machineStateEntityChartSeries;
        private readonly Dictionary<int, StateItemDrawInfo> _stateItems = new Dictionary<int, StateItemDrawInfo>();
        private readonly Dictionary<int, string> _toolTipTexts = new Dictionary<int, string>();
        private readonly object _stateItemsLock = new object();
        private readonly AxisX _lightningTimeAxis;
        private readonly AxisY _lightningMachineAxis;
        private readonly LineCollection _lineCollection;
        private int _lineIndex;

        protected override ChartSeries ChartSeries => _machineStateEntityChartSeries;

        public int LineIndex
        {
            set
            {
                if (_lineIndex == value)
                {
                    return;
                }

                _lineIndex = value;
                RefreshStateLines();
            }
        }

        public LightningMachineStateEntityChartSeriesAdapter(MachineStateEntityChartSeries machineStateEntityChartSeries, ChartControl chartControl)
            : base(chartControl)
        {
            _machineStateEntityChartSeries = machineStateEntityChartSeries;
            var cartesianChart = (CartesianChart)machineStateEntityChartSeries.Chart;
            _lightningTimeAxis = (AxisX)LightningAxisXyAdapterExtensions.GetLightningAxisXy(cartesianChart.XChartAxis.AxisAdapter);
            _lightningMachineAxis = (AxisY)LightningAxisXyAdapterExtensions.GetLightningAxisXy(cartesianChart.YChartAxes.First(a => a is ChartMachineAxis).AxisAdapter);
            _lineCollection = new LineCollection(_lightningMachineAxis.OwnerView, _lightningTimeAxis, _lightningMachineAxis)
                              {
                                  ShowInLegendBox = false,
                                  Behind = true,
                                  LineStyle =
                                  {
                                      Color = machineStateEntityChartSeries.Color ?? Color.Gray,
                                      Width = STATE_LINE_WIDTH,
                                      Pattern = LinePattern.Solid
                                  }
                              };

            InvokeInChartControlWithBeginEndUpdate(() => _lightningMachineAxis.OwnerView.LineCollections.Add(_lineCollection));
        }

        public void AddStateItems(IEnumerable<StateItemDrawInfo> items, int lineIndex)
        {
            lock (_stateItemsLock)
            {
                _lineIndex = lineIndex;
                foreach (var item in items)
                {
                    _stateItems[item.Index] = item;
                    _toolTipTexts[item.Index] = item.TooltipText;
                }
            }

            RefreshStateLines();
        }

        public void UpdateStateItems(IEnumerable<StateItemDrawInfo> items)
        {
            lock (_stateItemsLock)
            {
                foreach (var item in items)
                {
                    _stateItems[item.Index] = item;
                    _toolTipTexts[item.Index] = item.TooltipText;
                }
            }

            RefreshStateLines();
        }

        public void RemoveStateItems(IEnumerable<int> indexes)
        {
            lock (_stateItemsLock)
            {
                foreach (var index in indexes)
                {
                    _stateItems.Remove(index);
                    _toolTipTexts.Remove(index);
                }
            }

            RefreshStateLines();
        }

        public void ClearStateItems()
        {
            lock (_stateItemsLock)
            {
                _stateItems.Clear();
                _toolTipTexts.Clear();
            }

            RefreshStateLines();
        }

        public void UpdateToolTipText(int index, string toolTipText)
        {
            lock (_stateItemsLock)
            {
                if (_stateItems.ContainsKey(index))
                {
                    _toolTipTexts[index] = toolTipText;
                }
            }
        }

        public override void Dispose()
        {
            IsDisposing = true;
            InvokeInChartControlWithBeginEndUpdate(() => _lightningMachineAxis.OwnerView.LineCollections.Remove(_lineCollection));
            lock (_stateItemsLock)
            {
                _stateItems.Clear();
                _toolTipTexts.Clear();
            }
        }

        private void RefreshStateLines()
        {
            SegmentLine[] lines;
            lock (_stateItemsLock)
            {
                double y = _lineIndex + LINE_CENTER_OFFSET;
                lines = _stateItems.Values
                                   .OrderBy(i => i.Index)
                                   .Select(i => new SegmentLine(
                                               (float)_lightningTimeAxis.DateTimeToAxisValue(i.TimeStampBegin),
                                               (float)y,
                                               (float)_lightningTimeAxis.DateTimeToAxisValue(i.IsClosed ? i.TimeStampEnd : DateTime.Now),
                                               (float)y))
                                   .ToArray();
            }

            InvokeInChartControlWithBeginEndUpdate(() =>
                {
                    _lineCollection.Lines = lines;
                    _lineCollection.Visible = _machineStateEntityChartSeries.Visible;
                    _lineCollection.InvalidateData();
                });
        }
    }
}
