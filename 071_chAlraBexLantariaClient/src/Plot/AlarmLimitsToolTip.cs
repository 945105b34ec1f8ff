/*
 * Shows an HTML hint that lists the fixed-limit alarm regions of a provider, one line per region
 * with the severity colour, a padded severity name, and the lower and upper limit. Show builds the
 * text at the moment it is called. A visibility flag makes repeated Show or Hide calls no-ops
 * until the opposite call, so the text is not rebuilt while the hint counts as visible. Limits are
 * written in engineering units with the unit and an optional rectifier abbreviation, or as a
 * percentage in Fsd mode; infinite bounds appear as a min or max symbol followed by an infinity
 * symbol.
 */
using System;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using ch.AlraBex.Lantaria.Colors;
using DevExpress.Utils;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Implementation of a Tooltip Win Controls
    /// </summary>
    public class AlarmLimitsToolTip : IDisposable
    {
        #region Constants

        /// <summary>
        /// 20000 ms, so the hint closes by itself after 20 seconds.
        /// </summary>
        private const int TOOLTIP_DISPLAY_TIME_MS = 20000;

        /// <summary>
        /// Total widths passed to PadRight for each severity name, including the trailing space
        /// that is added before padding.
        /// </summary>
        private const int SEVERITY0_PADDING = 15;
        private const int SEVERITY1_PADDING = 20;
        private const int SEVERITY2_PADDING = 17;
        private const int SEVERITY3_PADDING = 22;
        private const int SEVERITY4_PADDING = 19;

        #endregion

        private readonly IAlarmLimitsTooltipProvider _alarmLimitsTooltipProvider;
        private readonly DefaultToolTipController _toolTipController;
        /// <summary>
        /// Changed only by Show and Hide, not by the controller's own timeout.
        /// </summary>
        private bool _alarmLimitToolTipVisible;

        #region Constructors

        public AlarmLimitsToolTip(IAlarmLimitsTooltipProvider alarmLimitsTooltipProvider)
        {
            _alarmLimitsTooltipProvider = alarmLimitsTooltipProvider;
            _toolTipController = new DefaultToolTipController();
            _toolTipController.DefaultController.AllowHtmlText = true;
            _toolTipController.DefaultController.AutoPopDelay = TOOLTIP_DISPLAY_TIME_MS;
            _alarmLimitToolTipVisible = false;
        }

        #endregion

        #region Methods

        public void Show()
        {
            if (!_alarmLimitToolTipVisible)
            {
                _toolTipController.DefaultController.AllowHtmlText = true;
                // The text is rebuilt on every Show that gets past the flag check, so it reflects
                // the provider's current regions and settings.
                _toolTipController.DefaultController.ShowHint(BuildAlarmLimitsToolTip());
                _alarmLimitToolTipVisible = true;
            }
        }

        public void Hide()
        {
            if (_alarmLimitToolTipVisible)
            {
                _toolTipController.DefaultController.HideHint();
                _alarmLimitToolTipVisible = false;
            }
        }

        public void Dispose()
        {
            _toolTipController?.Dispose();
        }

        /// <summary>
        /// Severity levels other than the five listed throw.
        /// </summary>
        private static int GetSeverityPadding(SeverityLevel severityLevel)
        {
            // Pad the severity name so that the lower and upper limit text is aligned.
            if (severityLevel.Equals(SeverityLevel.Severity0, true))
            {
                return SEVERITY0_PADDING;
            }

            if (severityLevel.Equals(SeverityLevel.Severity1, true))
            {
                return SEVERITY1_PADDING;
            }

            if (severityLevel.Equals(SeverityLevel.Severity2, true))
            {
                return SEVERITY2_PADDING;
            }

            if (severityLevel.Equals(SeverityLevel.Severity3, true))
            {
                return SEVERITY3_PADDING;
            }

            if (severityLevel.Equals(SeverityLevel.Severity4, true))
            {
                return SEVERITY4_PADDING;
            }

            // nameof yields the identifier text UnsupportedEnumType rather than the resource's
            // value, followed by the type name.
            throw new NotSupportedException($"{nameof(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.UnsupportedEnumType)} {nameof(SeverityLevel)}");
        }

        private string BuildAlarmLimitsToolTip()
        {
            var alarmRegions = _alarmLimitsTooltipProvider.FixedLimitAlarmRegions;

            // With no regions, the hint text is an empty string, but Show still marks the hint as
            // visible.
            if (!alarmRegions.Any())
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();

            // See GML9195-5887.
            var displayRange = _alarmLimitsTooltipProvider.FullDisplayRange;
            // A valid full display range raises precision to 15 decimal places; a null or invalid
            // range keeps 2.
            var decimalPlaces = displayRange != null &&
                                        displayRange.IsValid
                ? 15
                : 2;

            foreach (var alarmRegion in alarmRegions)
            {
                // Separate regions by an empty line.
                if (stringBuilder.Length > 0)
                {
                    // The builder is still empty for the first region, so the separator is added
                    // only between regions.
                    stringBuilder.AppendLine("<br>");
                }

                // PadRight never truncates: a 6-character name plus its space is 7 characters and
                // becomes 15 with Severity0 padding, while a name longer than the padding keeps
                // its full length.
                var severityPadding = GetSeverityPadding(alarmRegion.AlarmRegionSeverity);

                var coordinateSystemColorHtmlName = $"<color=\"{alarmRegion.AlarmRegionSeverity.GetColor().Name}\">";

                // Alarm1 display name. Add an extra space to the display name so that it is set off
                // from the alarm limit text.
                var displayName = $"{alarmRegion.AlarmRegionSeverity.GetName(false)} ".PadRight(severityPadding);
                
                // These provider values do not depend on the region, yet they are read again on
                // each pass of the loop.
                var valueMode = _alarmLimitsTooltipProvider.ValueMode;
                var unit = _alarmLimitsTooltipProvider.Unit;
                var rectifierFamily = _alarmLimitsTooltipProvider.RectifierFamily;

                // float.IsInfinity is true for both positive and negative infinity, so either one
                // on Min shows the minimum symbol.
                var lowerLimitValueText =
                    float.IsInfinity(alarmRegion.Range.Min)
                        ? $"{Resources.MinimumSymbol} {Resources.InfinitySymbol}"
                        : GetLimitText(alarmRegion.Range.Min, unit, rectifierFamily, valueMode, decimalPlaces);

                var upperLimitValueText =
                    float.IsInfinity(alarmRegion.Range.Max)
                        ? $"{Resources.MaximumSymbol} {Resources.InfinitySymbol}"
                        : GetLimitText(alarmRegion.Range.Max, unit, rectifierFamily, valueMode, decimalPlaces);

                // The colour tag, padded name, lower text and upper text are passed in that order
                // as format arguments 0 to 3.
                stringBuilder.AppendLine(
                    string.Format(
                        Resources.AlarmLimitsToolTipLine,
                        coordinateSystemColorHtmlName,
                        displayName,
                        lowerLimitValueText,
                        upperLimitValueText));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Engineering units yield the helper's value-and-unit text, with the rectifier
        /// abbreviation appended only when a family is set. Fsd yields the number, a space and the
        /// percentage sign. Any other mode throws.
        /// </summary>
        private static string GetLimitText(
                                             float value,
                                             Unit unit,
                                             RectifierFamily rectifierFamily,
                                             ValueMode valueMode,
                                             int decimalPlaces)
        {
            switch (valueMode)
            {
                case ValueMode.EngineeringUnits:
                {
                    var valueAndUnitText = ValueTextHelper.GetValueAndUnitText(value, unit, decimalPlaces);

                    return rectifierFamily == null
                        ? valueAndUnitText
                        : $"{valueAndUnitText} {rectifierFamily.Abbreviation}";
                }
                case ValueMode.Fsd:
                {
                    return ValueTextHelper.GetText(value, decimalPlaces) + " " + Resources.PercentageSign;
                }
                default:
                    throw new NotSupportedException($"{nameof(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.UnsupportedEnumType)} {nameof(ValueMode)}.{valueMode}");
            }
        }
        #endregion
    }
}
