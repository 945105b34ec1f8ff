using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    /// <summary>
    /// Represents persisted plot settings. Provides storing access to design-time Waveform plot settings.
    /// </summary>
    public class WaveformPlotSettings : LantariaSingletonSettingsBase<WaveformPlotSettings>
    {
        /// <summary>
        /// Stored as a GUID; XAxisDimensionType limits it to Duration, Time, Revolutions or Pole.
        /// </summary>
        [LantariaSetting("PlotSettings.Waveform.XAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "D7617D51-9CCF-4f32-92DD-D2EA8264F989")]
        private Guid XAxisDimensionTypeId
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required by the Lantaria settings system")]
            get;

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required by the Lantaria settings system")]
            set;
        }

        /// <summary>
        /// Gets or sets the X axis dimension type.
        /// </summary>
        public SeriesDimensionType XAxisDimensionType
        {
            get
            {
                var xAxisDimensionType = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
                // Waveform allows a different set of X dimensions from the other plots, so an ID
                // valid for another plot may be rejected here.
                if (!this.AvailableXAxisDimensionTypes.Contains(xAxisDimensionType))
                {
                    // The default comes from the attribute on XAxisDimensionTypeId, looked up
                    // through nameof.
                    xAxisDimensionType = this.GetDefaultSeriesDimensionType(nameof(this.XAxisDimensionTypeId));
                    // Writing back the default stops the invalid ID from being corrected again on
                    // each read.
                    this.XAxisDimensionTypeId = xAxisDimensionType.Id;
                }

                return xAxisDimensionType;
            }

            set
            {
                // Unchecked write; the getter corrects unsupported values on the next read.
                this.XAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// Gets or sets the scale mode used to auto range axes.
        /// </summary>
        [LantariaSetting("PlotSettings.Waveform.AxisRangeScaleMode", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, nameof(Lantaria.Client.AxisSystem.ScaleMode.EightRevolutions))]
        public ScaleMode AxisRangeScaleMode { get; set; }

        /// <summary>
        /// List of supported X axis dimensions.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Fields cannot be used as XML serialization in deriver")]
        public readonly SeriesDimensionType[] AvailableXAxisDimensionTypes = { SeriesDimensionType.Duration, SeriesDimensionType.Time, SeriesDimensionType.Revolutions, SeriesDimensionType.Pole };

        /// <summary>
        /// Returns a new instance as a deep clone of this instance.
        /// </summary>
        public override WaveformPlotSettings Clone()
        {
            // Copies both values from the shared Instance, not from this object.
            return new WaveformPlotSettings()
            {
                XAxisDimensionType = Instance.XAxisDimensionType,
                AxisRangeScaleMode = Instance.AxisRangeScaleMode
            };
        }
    }
}
