/*
 * Holds editable settings for one time axis of a plot and writes them back to that axis. The
 * axis's manual range is copied at construction, and ApplyProperties later finds the single
 * matching TimeAxis, sets its range, scale modes and min/max link, logs the changed settings as a
 * user action and raises a change notification. Clone goes through the private constructor and
 * then CopyFrom, so a clone takes its range from the source item rather than from an axis. Both
 * IsValid and ApplyProperties rely on TryGetAxis resolving exactly one axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Logging;
namespace ch.AlraBex.Lantaria.Client.Plot;

public class TimeAxisPropertiesItem : AxisPropertiesItem
{
  public override AxisType AxisType => AxisType.TimeAxis;

  public TimeRange ManualRange { get; }

  private TimeAxisPropertiesItem()
  {
    // Starts with Min at DateTime.MaxValue and Max at DateTime.MinValue; Clone overwrites these
    // through CopyFrom.
    this.ManualRange = new TimeRange(DateTime.MaxValue, DateTime.MinValue);
  }

  public TimeAxisPropertiesItem(PlotPropertiesController plotPropertiesController, TimeAxis axis)
    : base(plotPropertiesController, axis)
  {
    // New range instance holding the axis's bounds, so edits here leave the axis untouched until
    // ApplyProperties.
    this.ManualRange = new TimeRange(axis.ManualRange.Min, axis.ManualRange.Max);
  }

  public TimeAxisPropertiesItem(
    PlotPropertiesController plotPropertiesController,
    PlotModel plotModel,
    AxisPositionGroup axisPositionGroup,
    ScaleMode minScaleMode,
    ScaleMode maxScaleMode,
    bool minMaxLinked,
    IEnumerable<Guid> seriesIds,
    SeriesDimensionType seriesDimensionType)
    : base(plotPropertiesController, plotModel, axisPositionGroup, minScaleMode, maxScaleMode, minMaxLinked, seriesIds, seriesDimensionType)
  {
    // No axis is given, so the same placeholder bounds as the private constructor are used.
    this.ManualRange = new TimeRange(DateTime.MaxValue, DateTime.MinValue);
    if (this.MinScaleMode == ScaleMode.Auto || this.MinScaleMode == ScaleMode.Auto)
      this.MinScaleMode = ScaleMode.Auto;
    if (this.MaxScaleMode != ScaleMode.Auto && this.MaxScaleMode != ScaleMode.Auto)
      return;
    this.MaxScaleMode = ScaleMode.Auto;
  }

  public override void ApplyProperties()
  {
    TimeAxis axis;
    if (!this.TryGetAxis(out axis))
      return;
    List<string> values = new List<string>();
    // The manual range is written on every call but never added to the log list, so a range-only
    // change produces no log entry and no notification.
    axis.SetManualRange(this.ManualRange.Min, this.ManualRange.Max);
    ScaleMode minScaleMode;
    if (this.MinScaleMode != axis.MinScaleMode)
    {
      List<string> stringList = values;
      minScaleMode = axis.MinScaleMode;
      string str1 = $"{(global::StringTable.Get(58677))}{minScaleMode}{(global::StringTable.Get(58701))}";
      minScaleMode = this.MinScaleMode;
      string str2 = $"{str1}{minScaleMode}{(global::StringTable.Get(58781))}";
      stringList.Add(str2);
    }
    axis.MinScaleMode = this.MinScaleMode;
    ScaleMode maxScaleMode;
    if (this.MaxScaleMode != axis.MaxScaleMode)
    {
      List<string> stringList = values;
      maxScaleMode = axis.MaxScaleMode;
      string str3 = $"{(global::StringTable.Get(65060))}{maxScaleMode}{(global::StringTable.Get(58701))}";
      maxScaleMode = this.MaxScaleMode;
      string str4 = $"{str3}{maxScaleMode}{(global::StringTable.Get(58781))}";
      stringList.Add(str4);
    }
    axis.MaxScaleMode = this.MaxScaleMode;
    if (this.MinMaxLinked != axis.MinMaxLinked)
    {
      List<string> stringList = values;
      string str = $"{(global::StringTable.Get(65127))}{axis.MinMaxLinked}{(global::StringTable.Get(58701))}{this.MinMaxLinked}{(global::StringTable.Get(58781))}";
      stringList.Add(str);
    }
    axis.MinMaxLinked = this.MinMaxLinked;
    // Logging and NotifyAxisPropertiesChanged happen only when a scale mode or the link flag
    // differed from the axis.
    if (!values.Any<string>())
      return;
    UserActionLogger.Log(global::StringTable.Get(65206), global::StringTable.Get(64559), PlotModel.Name, string.Join(global::StringTable.Get(64578), values));
    this.NotifyAxisPropertiesChanged();
  }

  public override AxisPropertiesItem Clone()
  {
    TimeAxisPropertiesItem timeAxisPropertiesItem = new TimeAxisPropertiesItem();
    timeAxisPropertiesItem.CopyFrom(this);
    return timeAxisPropertiesItem;
  }

  public override bool Match(AxisPropertiesItem axisPropertiesItem, YAxisMode yAxisMode)
  {
    // Only the concrete type and the position group are compared; yAxisMode plays no part.
    return axisPropertiesItem is TimeAxisPropertiesItem axisPropertiesItem1 && axisPropertiesItem1.AxisPositionGroup.Equals(AxisPositionGroup);
  }

  public override bool IsValid()
  {
    TimeAxis axis;
    return this.TryGetAxis(out axis);
  }

  protected override void CopyFrom(AxisPropertiesItem axisPropertiesItem)
  {
    if (!(axisPropertiesItem is TimeAxisPropertiesItem axisPropertiesItem1))
      throw new InvalidOperationException(global::StringTable.Get(64665));
    base.CopyFrom(axisPropertiesItem);
    // ManualRange has no setter, so the source bounds are copied into the existing instance.
    this.ManualRange.CopyFrom(axisPropertiesItem1.ManualRange);
  }

  private bool TryGetAxis(out TimeAxis timeAxis)
  {
    IEnumerable<TimeAxis> timeAxes = this.PlotModel.GetAxes(this.SelectedYAxisMode, this.AxisPositionGroup).OfType<TimeAxis>();
    // An axis qualifies when its dimensions' series ids contain every id in SeriesIds; with an
    // empty SeriesIds every time axis in the group qualifies. Take(2) is enough to tell one match
    // from several, and zero or two or more matches give null.
    TimeAxis[] matches = timeAxes.Where<TimeAxis>(a => this.SeriesIds.All<Guid>(id => a.Dimensions.Select<IDimension, Guid>(d => d.AxisSystemData.Series.Id).Contains<Guid>(id))).Take<TimeAxis>(2).ToArray<TimeAxis>();
    timeAxis = matches.Length == 1 ? matches[0] : null;
    return timeAxis != null;
  }
}
