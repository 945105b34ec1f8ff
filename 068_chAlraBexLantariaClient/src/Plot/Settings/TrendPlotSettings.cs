using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    /// <summary>
    /// Represents persisted plot settings. Provides storing access to design-time Trend plot settings.
    /// </summary>
    public class TrendPlotSettings : LantariaSingletonSettingsBase<TrendPlotSettings>
    {
        /// <summary>
        /// Stored as a GUID; XAxisDimensionType limits it to Time, ElapsedTime or RotationSpeed.
        /// </summary>
        [LantariaSetting("PlotSettings.Trend.XAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "A737BB9B-73C1-443c-AAC5-543597B57EA2")]
        private Guid XAxisDimensionTypeId
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required by the Lantaria settings system")]
            get;

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required by the Lantaria settings system")]
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether amplitude plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Trend.DisplayAmplitude", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayAmplitude { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether phase plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Trend.DisplayPhase", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayPhase { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether frequency plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Trend.DisplayFrequency", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayFrequency { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether machine states should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Trend.DisplayMachineStates", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayMachineStates { get; set; }

        /// <summary>
        /// Gets or sets the X axis dimension type.
        /// </summary>
        public SeriesDimensionType XAxisDimensionType
        {
            get
            {
                var xAxisDimensionType = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
                // Trend is the only plot here that also allows ElapsedTime on the X axis.
                if (!this.AvailableXAxisDimensionTypes.Contains(xAxisDimensionType))
                {
                    // The fallback reads the default declared on XAxisDimensionTypeId by name, so
                    // that attribute and this nameof must stay in step.
                    xAxisDimensionType = this.GetDefaultSeriesDimensionType(nameof(this.XAxisDimensionTypeId));
                    // Persisting the default means a bad stored ID is repaired once instead of on
                    // every read.
                    this.XAxisDimensionTypeId = xAxisDimensionType.Id;
                }

                return xAxisDimensionType;
            }

            set
            {
                // Not validated here; an unsupported value is replaced by the getter on the next
                // read.
                this.XAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// Gets or sets the scale type for the frequency curves.
        /// </summary>
        [LantariaSetting("PlotSettings.Trend.CurveFrequencyFormat", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, nameof(CurveFormat.Default))]
        public CurveFormat CurveFrequencyFormat { get; set; }

        /// <summary>
        /// List of supported X axis dimensions.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Fields cannot be used as XML serialization in deriver")]
        public readonly SeriesDimensionType[] AvailableXAxisDimensionTypes = {SeriesDimensionType.Time, SeriesDimensionType.ElapsedTime, SeriesDimensionType.RotationSpeed};

        /// <summary>
        /// Returns a new instance as a deep clone of this instance.
        /// </summary>
        public override TrendPlotSettings Clone()
        {
            // Copies from the shared Instance.
            return new TrendPlotSettings()
            {
                DisplayAmplitude = Instance.DisplayAmplitude,
                DisplayPhase = Instance.DisplayPhase,
                DisplayFrequency = Instance.DisplayFrequency,
                DisplayMachineStates = Instance.DisplayMachineStates,
                XAxisDimensionType = Instance.XAxisDimensionType,
                CurveFrequencyFormat = Instance.CurveFrequencyFormat
            };
        }
    }
}
