/*
 * Holds an editable copy of a value axis's settings for a properties editor, then writes the
 * edited values back onto the live axis. Each constructor seeds the item either from one axis or
 * from a group selection, and Clone rebuilds it through CopyFrom. Several property setters depend
 * on each other: setting PhysicalQuantity can replace Unit, and setting Unit, RectifierFamily or
 * IsNoConversion recomputes the shared m_fullDisplayRange from the per-series range infos.
 * ApplyProperties finds the matching axis with TryGetAxis and copies every value across, logging
 * and notifying only when something differed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// Keeps two manual ranges side by side: an engineering one for EngineeringUnits and Decibels,
   /// and a percent one for Fsd and DecibelsFsd. ValueMode chooses which one ManualRange returns
   /// and which one is applied, so switching modes keeps both.
   /// </summary>
   public class ValueAxisPropertiesItem : AxisPropertiesItem
   {
      #region Constructors

      /// <summary>
      /// Used only by Clone. The list must exist before CopyFrom runs, because CopyFrom's
      /// PhysicalQuantity assignment calls RemoveAll on it before the list is replaced.
      /// </summary>
      protected ValueAxisPropertiesItem()
      {
         m_fullDisplayRangeInfo = new List<SeriesDimensionFullDisplayRangeInfo>();

         m_manualRange = new FloatRange(float.NaN, float.NaN);
         m_fsdManualRange = new FloatRange(float.NaN, float.NaN);
         m_fullDisplayRange = new FloatRange(float.NaN, float.NaN);
      }

      public ValueAxisPropertiesItem(PlotPropertiesController plotPropertiesController, ValueAxis axis, IEnumerable<SeriesDimensionFullDisplayRangeInfo> fullDisplayRangeInfo)
         : base(plotPropertiesController, axis)
      {
         // The ranges must exist before the property assignments below, because the Unit and
         // RectifierFamily setters write into m_fullDisplayRange.
         m_manualRange = new FloatRange(float.NaN, float.NaN);
         m_fsdManualRange = new FloatRange(float.NaN, float.NaN);
         m_fullDisplayRange = new FloatRange(float.NaN, float.NaN);

         m_availableRectifierFamilies = RectifierHelper.GetAvailableRectifierFamilies(axis).ToArray();

         // Assigned before PhysicalQuantity so that its setter can drop infos for other
         // quantities. On this first non-null assignment, a series whose quantity differs from the
         // axis's quantity never affects the range.
         m_fullDisplayRangeInfo = fullDisplayRangeInfo.ToList();

         ValueMode = axis.ValueMode;

         // Order matters here. PhysicalQuantity may set a default Unit, and the axis's own Unit
         // then overrides it. RectifierFamily is set before IsNoConversion, which may clear it
         // again.
         PhysicalQuantity = axis.PhysicalQuantity;
         Unit = axis.Unit;
         RectifierFamily = axis.RectifierFamily;
         AxisDisplayScale = axis.AxisDisplayScale;
         CurveFormat = axis.CurveFormat;

         InitializeManualRanges(axis, m_manualRange, m_fsdManualRange);

         IsNoConversion = axis.IsNoConversion;

         // Runs explicitly once all inputs are in place, since the setters above recalculate with
         // partial state. It leaves the range NaN when there is no unit, no info, or the units
         // cannot be converted.
         CalculateAndUpdateFullDisplayRange();

         // if no full display range could be calculated => use range from axis
         if (float.IsNaN(m_fullDisplayRange.Min) || float.IsNaN(m_fullDisplayRange.Max))
            m_fullDisplayRange.SetRange(axis.FullDisplayRange.Min, axis.FullDisplayRange.Max);
      }

      /// <summary>
      /// Creates axis properties item when multiple axis are selected.
      /// </summary>
      public ValueAxisPropertiesItem(PlotPropertiesController plotPropertiesController, PlotModel plotModel, AxisPositionGroup axisPositionGroup, ScaleMode minScaleMode, ScaleMode maxScaleMode, bool minMaxLinked, IEnumerable<Guid> seriesIds, SeriesDimensionType seriesDimensionType, IEnumerable<SeriesDimensionFullDisplayRangeInfo> fullDisplayRangeInfo)
         : base(plotPropertiesController, plotModel, axisPositionGroup, minScaleMode, maxScaleMode, minMaxLinked, seriesIds, seriesDimensionType)
      {
         m_manualRange = new FloatRange(float.NaN, float.NaN);
         m_fsdManualRange = new FloatRange(float.NaN, float.NaN);
         m_fullDisplayRange = new FloatRange(float.NaN, float.NaN);

         m_fullDisplayRangeInfo = fullDisplayRangeInfo.ToList();

         // Unable to determine fullDisplayRange e.g. if seriesIds contains axes having different units or rectifiers.
         m_manualRange = m_fullDisplayRange != null && m_fullDisplayRange.IsValid ? new FloatRange(m_fullDisplayRange.Min, m_fullDisplayRange.Max) : new FloatRange(float.NaN, float.NaN);
         // For a multi-axis selection, the full display range starts at 0..0 and the FSD manual
         // range at the default 0..100 percent.
         m_fullDisplayRange = new FloatRange(0f, 0f);

         m_fsdManualRange = new FloatRange(0f, 100f);
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Does nothing when no single matching value axis can be found for the current axis mode.
      /// </summary>
      public override void ApplyProperties()
      {
         if (TryGetAxis(AxisType.ValueAxis, out var valueAxis))
            ApplyValueAxisProperties(valueAxis);
      }

      /// <summary>
      /// Builds the clone through the empty constructor and copies all state, including both manual
      /// ranges and a separate copy of the range info list.
      /// </summary>
      public override AxisPropertiesItem Clone()
      {
         var clone = new ValueAxisPropertiesItem();
         clone.CopyFrom(this);
         return clone;
      }

      /// <summary>
      /// Only items in the same axis position group can match. Beyond that, Single matches any such
      /// item, GroupedByPhysicalQuantity needs an equal quantity, and OnePerCurve needs the same
      /// set of series ids.
      /// </summary>
      public override bool Match(AxisPropertiesItem axisPropertiesItem, YAxisMode yAxisMode)
      {
         var valueAxisPropertiesItem = axisPropertiesItem as ValueAxisPropertiesItem;

         // Same axis position group.
         if (valueAxisPropertiesItem == null || !valueAxisPropertiesItem.AxisPositionGroup.Equals(AxisPositionGroup))
            return false;

         // Compare depending on yAxisMode.
         switch (yAxisMode)
         {
            case YAxisMode.Single:
               return true;
            case YAxisMode.GroupedByPhysicalQuantity:
               return valueAxisPropertiesItem.PhysicalQuantity == PhysicalQuantity;
            case YAxisMode.OnePerCurve:
               return valueAxisPropertiesItem.SeriesIds.ContentEquals(SeriesIds);
            default:
               throw new NotSupportedException($"YAxisMode '{yAxisMode}' not supported!");
         }
      }

      /// <summary>
      /// Valid exactly when TryGetAxis finds one axis, so the result follows the current
      /// SelectedYAxisMode, PhysicalQuantity and SeriesIds.
      /// </summary>
      public override bool IsValid()
      {
         return TryGetAxis(AxisType.ValueAxis, out var valueAxis);
      }

      #endregion

      #region Protected methods

      /// <summary>
      /// For each setting, records the old and new values if they differ and then assigns the new
      /// value regardless. The log entry and the change notification are emitted only when at least
      /// one difference was recorded.
      /// </summary>
      protected virtual void ApplyValueAxisProperties(ValueAxis valueAxis)
      {
         var changes = new List<string>();

         if (ValueMode != valueAxis.ValueMode)
         {
            changes.Add($"$Lantaria.Client.LANTARIA_NAME_VALUE_MODE: '{valueAxis.ValueMode}' -> '{ValueMode}'.");
         }
         valueAxis.ValueMode = ValueMode;

         // A null Unit records no change entry, but it is still assigned below.
         if (Unit != null && Unit != valueAxis.Unit)
         {
            changes.Add($"$Lantaria.Client.LANTARIA_NAME_UNIT: '{(valueAxis.Unit != null ? valueAxis.Unit.SystemName : string.Empty)}' -> '{Unit}'.");
         }
         valueAxis.Unit = Unit;

         if (RectifierFamily != null && !RectifierFamily.Equals(valueAxis.RectifierFamily))
         {
            changes.Add($"$Lantaria.Client.LANTARIA_NAME_RECTIFIER_FAMILY: '{(valueAxis.RectifierFamily != null ? valueAxis.RectifierFamily.Name : string.Empty)}' -> '{RectifierFamily.Name}'.");
         }
         valueAxis.RectifierFamily = RectifierFamily;

         if (MinMaxLinked != valueAxis.MinMaxLinked)
         {
            changes.Add($"MinMaxLinked: '{valueAxis.MinMaxLinked}' -> '{MinMaxLinked}'.");
         }
         valueAxis.MinMaxLinked = MinMaxLinked;

         if (IsNoConversion != valueAxis.IsNoConversion)
         {
            changes.Add($"$Lantaria.Client.PropertiesDataManager_IsNoConversion: '{valueAxis.IsNoConversion}' -> '{IsNoConversion}'.");
         }
         valueAxis.IsNoConversion = IsNoConversion;

         // The range sent to the axis follows ValueMode. EngineeringUnits goes through the
         // overridable ApplyValueAxisManualRange, and the two FSD modes send the percent range.
         switch (ValueMode)
         {
            case ValueMode.EngineeringUnits:
               if (!Equals(m_manualRange, valueAxis.ManualRange))
               {
                  changes.Add($"$Lantaria.Client.PropertiesDataManager_ManualRange: '{valueAxis.ManualRange}' -> '{m_manualRange}'.");
               }
               ApplyValueAxisManualRange(valueAxis, m_manualRange);
               break;
            case ValueMode.Fsd:
               if (!Equals(m_fsdManualRange, valueAxis.ManualRange))
               {
                  changes.Add($"$Lantaria.Client.PropertiesDataManager_ManualRange: '{valueAxis.ManualRange}' -> '{m_fsdManualRange}'.");
               }
               valueAxis.SetManualRange(m_fsdManualRange.Min, m_fsdManualRange.Max);
               break;
            case ValueMode.Decibels:
               if (!Equals(m_manualRange, valueAxis.ManualRange))
               {
                  changes.Add($"$Lantaria.Client.PropertiesDataManager_ManualRange: '{valueAxis.ManualRange}' -> '{m_manualRange}'.");
               }
               valueAxis.SetManualRange(m_manualRange.Min, m_manualRange.Max);
               break;
            case ValueMode.DecibelsFsd:
               if (!Equals(m_fsdManualRange, valueAxis.ManualRange))
               {
                  changes.Add($"$Lantaria.Client.PropertiesDataManager_ManualRange: '{valueAxis.ManualRange}' -> '{m_fsdManualRange}'.");
               }
               valueAxis.SetManualRange(m_fsdManualRange.Min, m_fsdManualRange.Max);
               break;
            default:
               throw new InvalidOperationException($"ValueMode '{ValueMode}' not supported!");
         }

         // Scale modes are applied after the manual range.
         if (MinScaleMode != valueAxis.MinScaleMode)
         {
            changes.Add($"MinScaleMode: '{valueAxis.MinScaleMode}' -> '{MinScaleMode}'.");
         }
         valueAxis.MinScaleMode = MinScaleMode;

         if (MaxScaleMode != valueAxis.MaxScaleMode)
         {
            changes.Add($"MaxScaleMode: '{valueAxis.MaxScaleMode}' -> '{MaxScaleMode}'.");
         }
         valueAxis.MaxScaleMode = MaxScaleMode;

         if (valueAxis.AxisDisplayScale != AxisDisplayScale)
         {
            changes.Add($"AxisDisplayScale: '{valueAxis.AxisDisplayScale}' -> '{AxisDisplayScale}'.");
         }
         valueAxis.AxisDisplayScale = AxisDisplayScale;

         if (valueAxis.CurveFormat != CurveFormat)
         {
            changes.Add($"CurveFormat: '{valueAxis.CurveFormat}' -> '{CurveFormat}'.");
         }
         valueAxis.CurveFormat = CurveFormat;

         if (changes.Any())
         {
            // Logs the plot name plus every recorded change joined with ", ", for example
            // "MinScaleMode: 'A' -> 'B'., CurveFormat: 'X' -> 'Y'.".
            UserActionLogger.Log("DalneTor", "ApplyProperties", new object[] { PlotModel.Name, string.Join(", ", changes) });

            NotifyAxisPropertiesChanged();
         }
      }

      /// <summary>
      /// Hook for subclasses to change how the engineering-unit manual range reaches the axis. The
      /// Decibels mode calls SetManualRange directly instead.
      /// </summary>
      protected virtual void ApplyValueAxisManualRange(ValueAxis valueAxis, FloatRange manualRange)
      {
         valueAxis.SetManualRange(manualRange.Min, manualRange.Max);
      }

      /// <summary>
      /// Throws for any other item type. Ranges are copied from the source's fields rather than its
      /// properties, so the lazy initialisation in ManualRange is not triggered.
      /// </summary>
      protected override void CopyFrom(AxisPropertiesItem axisPropertiesItem)
      {
         var valueAxisPropertiesItem = axisPropertiesItem as ValueAxisPropertiesItem;
         if (valueAxisPropertiesItem == null)
            throw new InvalidOperationException($"Can only copy from '{nameof(ValueAxisPropertiesItem)}'!");

         base.CopyFrom(axisPropertiesItem);

         // This reads the source's backing ranges directly, so the copy does not depend on the
         // source's ValueMode.
         m_manualRange.CopyFrom(valueAxisPropertiesItem.m_manualRange);
         m_fsdManualRange.CopyFrom(valueAxisPropertiesItem.m_fsdManualRange);
         // The copied full display range survives the setters below. Here the range info list is
         // still the clone's empty list, so the recalculations they trigger find no infos and
         // return without writing.
         m_fullDisplayRange.CopyFrom(valueAxisPropertiesItem.m_fullDisplayRange);

         m_availableRectifierFamilies = valueAxisPropertiesItem.AvailableRectifierFamilies?.ToArray();

         PhysicalQuantity = valueAxisPropertiesItem.PhysicalQuantity;
         Unit = valueAxisPropertiesItem.Unit;
         RectifierFamily = valueAxisPropertiesItem.RectifierFamily;

         ValueMode = valueAxisPropertiesItem.ValueMode;
         CurveFormat = valueAxisPropertiesItem.CurveFormat;

         // Copied last and into a new list, so later RemoveAll calls on the clone do not change
         // the source.
         m_fullDisplayRangeInfo = new List<SeriesDimensionFullDisplayRangeInfo>(valueAxisPropertiesItem.m_fullDisplayRangeInfo);
      }

      /// <summary>
      /// Returns false when no axis, or more than one axis, matches. SingleOrDefault throws when
      /// several candidates satisfy the predicate.
      /// </summary>
      protected bool TryGetAxis(AxisType axisType, out ValueAxis valueAxis)
      {
         // Not all axes are loaded => get axes of specific type.
         var loadedValueAxes = PlotModel.GetAxes(SelectedYAxisMode, AxisPositionGroup).OfType<ValueAxis>().Where(a => a.Type.Equals(axisType));

         switch (SelectedYAxisMode)
         {
            case YAxisMode.Single:
               valueAxis = loadedValueAxes.SingleOrDefault();
               break;
            case YAxisMode.GroupedByPhysicalQuantity:
               valueAxis = loadedValueAxes.SingleOrDefault(a => a.PhysicalQuantity != null && a.PhysicalQuantity.Equals(PhysicalQuantity));
               break;
            case YAxisMode.OnePerCurve:
               // Without this guard, All over an empty id set would be true for every axis, so any
               // lone axis would match.
               if (!SeriesIds.Any())
                  valueAxis = null;
               else
                  valueAxis = loadedValueAxes.SingleOrDefault(a => SeriesIds.All(id => a.Dimensions.Select(d => d.AxisSystemData.Series.Id).Contains(id)));
               break;
            default:
               throw new NotSupportedException($"YAxisMode '{SelectedYAxisMode}' not supported!");
         }

         return valueAxis != null;
      }

      /// <summary>
      /// In the FSD modes the axis's ManualRange holds the percent range, so the engineering range
      /// is seeded from the axis's full display range. In the other modes the percent range
      /// defaults to 0..100.
      /// </summary>
      protected virtual void InitializeManualRanges(ValueAxis axis, FloatRange manualRange, FloatRange fsdManualRange)
      {
         switch (axis.ValueMode)
         {
            case ValueMode.EngineeringUnits:
               manualRange.CopyFrom(axis.ManualRange);
               fsdManualRange.SetRange(0f, 100f);
               break;
            case ValueMode.Fsd:
               manualRange.CopyFrom(axis.FullDisplayRange);
               fsdManualRange.CopyFrom(axis.ManualRange);
               break;
            case ValueMode.Decibels:
               manualRange.CopyFrom(axis.ManualRange);
               fsdManualRange.SetRange(0f, 100f);
               break;
            case ValueMode.DecibelsFsd:
               manualRange.CopyFrom(axis.FullDisplayRange);
               fsdManualRange.CopyFrom(axis.ManualRange);
               break;
            default:
               throw new NotSupportedException($"ValueMode '{axis.ValueMode}' not supported!");
         }
      }

      #endregion

      #region Properties

      public AxisDisplayScale AxisDisplayScale { get; set; }

      public override AxisType AxisType => AxisType.ValueAxis;

      /// <summary>
      /// On the first non-null assignment, drops range infos for other quantities. Clearing the
      /// quantity also clears Unit and the rectifier choices. A non-null quantity keeps the current
      /// Unit only if that unit's group lists the quantity; otherwise the quantity's default unit
      /// is used.
      /// </summary>
      public PhysicalQuantity PhysicalQuantity
      {
         get => m_physicalQuantity;
         set
         {
            if (m_physicalQuantity == null && value != null)
               m_fullDisplayRangeInfo.RemoveAll(i => !i.PhysicalQuantity.Equals(value)); // remove series dimension full display ranges which does not match selected quantity

            m_physicalQuantity = value;

            if (m_physicalQuantity == null)
            {
               Unit = null;
               m_availableRectifierFamilies = null;
            }
            else if (Unit == null || !Unit.UnitsGroup.PhysicalQuantities.Contains(m_physicalQuantity))
               Unit = m_physicalQuantity.DefaultUnit;
         }
      }

      /// <summary>
      /// Ignores a repeat of the same non-null unit. Every real change recomputes the full display
      /// range.
      /// </summary>
      public Unit Unit
      {
         get => m_unit;
         set
         {
            if (m_unit != null && Equals(m_unit, value))
               return;

            m_unit = value;

            CalculateAndUpdateFullDisplayRange();
         }
      }

      /// <summary>
      /// Same pattern as Unit: an equal non-null family is ignored, and any other value recomputes
      /// the full display range.
      /// </summary>
      public RectifierFamily RectifierFamily
      {
         get => m_rectifierFamily;
         set
         {
            if (m_rectifierFamily != null && m_rectifierFamily.Equals(value))
               return;

            m_rectifierFamily = value;

            CalculateAndUpdateFullDisplayRange();
         }
      }

      /// <summary>
      /// In EngineeringUnits and Decibels modes, a NaN engineering range is filled lazily from the
      /// plot's value range for the current dimension type, unit and rectifier family. It is then
      /// returned as the stored instance, so callers can edit it in place.
      /// </summary>
      public FloatRange ManualRange
      {
         get
         {
            switch (ValueMode)
            {
               case ValueMode.EngineeringUnits:
                  if (float.IsNaN(m_manualRange.Min) || float.IsNaN(m_manualRange.Max))
                  {
                     // initialize manual range now
                     var fullDisplayRange = PlotModel.GetValueRange(SeriesDimensionType, Unit, RectifierFamily);
                     m_manualRange.SetRange(fullDisplayRange.Min, fullDisplayRange.Max);
                  }
                  return m_manualRange;
               case ValueMode.Fsd:
                  return m_fsdManualRange;
               case ValueMode.Decibels:
                  if (float.IsNaN(m_manualRange.Min) || float.IsNaN(m_manualRange.Max))
                  {
                     var fullDisplayRange = PlotModel.GetValueRange(SeriesDimensionType, Unit, RectifierFamily);
                     m_manualRange.SetRange(fullDisplayRange.Min, fullDisplayRange.Max);
                  }
                  return m_manualRange;
               case ValueMode.DecibelsFsd:
                  return m_fsdManualRange;
               default:
                  throw new InvalidOperationException($"ValueMode '{ValueMode}' not supported!");
            }
         }
      }

      /// <summary>
      /// The FSD modes always report a fresh 0..100 range. The other modes return the stored
      /// instance that CalculateAndUpdateFullDisplayRange writes to.
      /// </summary>
      public FloatRange FullDisplayRange
      {
         get
         {
            switch (ValueMode)
            {
               case ValueMode.EngineeringUnits:
                  return m_fullDisplayRange;
               case ValueMode.Fsd:
                  return new FloatRange(0f, 100f);
               case ValueMode.Decibels:
                  return m_fullDisplayRange;
               case ValueMode.DecibelsFsd:
                  return new FloatRange(0f, 100f);
               default:
                  throw new NotSupportedException($"ValueMode '{ValueMode}' not supported!");
            }
         }
      }

      public ValueMode ValueMode { get; set; }

      /// <summary>
      /// With NoConversion on, the rectifier family is cleared for every quantity except Phase, and
      /// that clearing recomputes the full display range.
      /// </summary>
      public bool IsNoConversion
      {
         get => m_isNoConversion;
         set
         {
            m_isNoConversion = value;

            // reset rectifier family if NoConversion and PhysicalQuantity not Phase
            if (value && PhysicalQuantity != null && !PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
               RectifierFamily = null;
         }
      }

      public IEnumerable<RectifierFamily> AvailableRectifierFamilies
      {
         get => m_availableRectifierFamilies;
         // Stores an array snapshot, so later changes to the caller's sequence are not seen.
         set => m_availableRectifierFamilies = value?.ToArray();
      }

      public CurveFormat CurveFormat { get; set; }

      #endregion

      #region Private methods

      /// <summary>
      /// Takes the lowest Min and the highest Max across all range infos, each together with its
      /// own unit and rectifiers. For example, [-5,10] in unit A and [-20,8] in unit B give min -20
      /// with B and max 10 with A. On ties the first info wins. Both ends are then converted into
      /// the current Unit. The stored range changes only if both can be converted.
      /// </summary>
      private void CalculateAndUpdateFullDisplayRange()
      {
         if (Unit == null)
            return;

         var rangeMin = float.PositiveInfinity;
         var rangeMax = float.NegativeInfinity;

         Unit minFullDisplayUnit = null;
         Rectifier minFullDisplayRectifier = null;
         Rectifier minFullDisplayPreferredRectifier = null;

         Unit maxFullDisplayUnit = null;
         Rectifier maxFullDisplayRectifier = null;
         Rectifier maxFullDisplayPreferredRectifier = null;

         foreach (var info in m_fullDisplayRangeInfo)
         {
            if (info.FullDisplayRange.Min < rangeMin)
            {
               rangeMin = info.FullDisplayRange.Min;
               minFullDisplayUnit = info.Unit;
               minFullDisplayRectifier = info.Rectifier;
               minFullDisplayPreferredRectifier = info.PreferredRectifier;
            }
            if (info.FullDisplayRange.Max > rangeMax)
            {
               rangeMax = info.FullDisplayRange.Max;
               maxFullDisplayUnit = info.Unit;
               maxFullDisplayRectifier = info.Rectifier;
               maxFullDisplayPreferredRectifier = info.PreferredRectifier;
            }
         }

         // No infos means both sentinels survive, and the range is left untouched.
         if (float.IsPositiveInfinity(rangeMin) || float.IsNegativeInfinity(rangeMax))
            return;

         var minSeriesPhysicalValue = new PhysicalValue(rangeMin, minFullDisplayUnit);
         var maxSeriesPhysicalValue = new PhysicalValue(rangeMax, maxFullDisplayUnit);

         if (minSeriesPhysicalValue.CanConvertValueTo(Unit) && maxSeriesPhysicalValue.CanConvertValueTo(Unit))
         {
            if (minFullDisplayRectifier != null && maxFullDisplayRectifier != null)
            {
               Rectifier targetMinFullDisplayPreferredRectifier = null;
               Rectifier targetMaxFullDisplayPreferredRectifier = null;

               // A matching member of the chosen family among each rectifier's compatible
               // rectifiers is preferred. Otherwise the info's own preferred rectifier is used.
               if (RectifierFamily != null)
               {
                  targetMinFullDisplayPreferredRectifier = minFullDisplayRectifier.CompatibleRectifiers.FirstOrDefault(r => r.Family.Equals(RectifierFamily));
                  targetMaxFullDisplayPreferredRectifier = maxFullDisplayRectifier.CompatibleRectifiers.FirstOrDefault(r => r.Family.Equals(RectifierFamily));
               }

               if (targetMinFullDisplayPreferredRectifier == null)
                  targetMinFullDisplayPreferredRectifier = minFullDisplayPreferredRectifier;

               if (targetMaxFullDisplayPreferredRectifier == null)
                  targetMaxFullDisplayPreferredRectifier = maxFullDisplayPreferredRectifier;

               // For the Phase dimension, the range comes from the unit and rectifier alone rather
               // than the series values. The max end uses the rectifier found for the max info and
               // the min end the one found for the min info, and the other output of each call is
               // discarded.
               if (Equals(SeriesDimensionType, SeriesDimensionType.Phase))
               {
                  // special method for phase calculation
                  global::ch.AlraBex.Lantaria.Client.Series.RectifierHelper.GetPhaseFullDisplayRange(Unit, targetMaxFullDisplayPreferredRectifier, out float minRange, out rangeMax);
                  global::ch.AlraBex.Lantaria.Client.Series.RectifierHelper.GetPhaseFullDisplayRange(Unit, targetMinFullDisplayPreferredRectifier, out rangeMin, out float maxRange);
               }
               else
               {
                  rangeMin = minSeriesPhysicalValue.ConvertTo(Unit, minFullDisplayRectifier, targetMinFullDisplayPreferredRectifier).Value;
                  rangeMax = maxSeriesPhysicalValue.ConvertTo(Unit, maxFullDisplayRectifier, targetMaxFullDisplayPreferredRectifier).Value;
               }
            }
            else
            {
               // Without rectifiers on both ends, only a plain unit conversion is done.
               rangeMin = minSeriesPhysicalValue.ConvertValueTo(Unit);
               rangeMax = maxSeriesPhysicalValue.ConvertValueTo(Unit);
            }

            m_fullDisplayRange.SetRange(rangeMin, rangeMax);
         }
      }

      #endregion

      #region Private fields

      // manual physical range
      private readonly FloatRange m_fsdManualRange;
      // full display range
      private readonly FloatRange m_fullDisplayRange;
      // manual range
      private readonly FloatRange m_manualRange;
      // full display range information
      private List<SeriesDimensionFullDisplayRangeInfo> m_fullDisplayRangeInfo;

      private PhysicalQuantity m_physicalQuantity;
      private Unit m_unit;
      private RectifierFamily m_rectifierFamily;
      /// <summary>
      /// Null until filled from the axis or by a copy, and reset to null when PhysicalQuantity is
      /// cleared.
      /// </summary>
      private RectifierFamily[] m_availableRectifierFamilies;
      private bool m_isNoConversion;

      #endregion
   }
}
