using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    /// <summary>
    /// Represents persisted plot settings. Provides storing access to design-time Spectrogram plot settings.
    /// </summary>
    public class SpectrogramPlotSettings : LantariaSingletonSettingsBase<SpectrogramPlotSettings>
    {
        /// <summary>
        /// Persisted as a GUID rather than a SeriesDimensionType so the settings system can store
        /// it; callers go through XAxisDimensionType, which validates the stored value.
        /// </summary>
        [LantariaSetting("PlotSettings.Spectrogram.XAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "A737BB9B-73C1-443c-AAC5-543597B57EA2")]
        private Guid XAxisDimensionTypeId
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required by the Lantaria settings system")]
            get;

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required by the Lantaria settings system")]
            set;
        }

        /// <summary>
        /// Same pattern as the X axis; the default here is the GUID also used as the Spectrum X
        /// axis default, and both plots allow Frequency and Orders on that axis.
        /// </summary>
        [LantariaSetting("PlotSettings.Spectrogram.YAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "1E4C5566-6589-46b6-845A-99BA1F2ACBA4")]
        private Guid YAxisDimensionTypeId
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
                // A stored ID can name a dimension type that this plot does not allow, for example
                // one saved by an older configuration or edited by hand.
                var xAxisDimensionType = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
                if (!this.AvailableXAxisDimensionTypes.Contains(xAxisDimensionType))
                {
                    // Falls back to the default declared in the LantariaSetting attribute, looked up by
                    // property name, so renaming XAxisDimensionTypeId without updating this nameof
                    // would break the fallback.
                    xAxisDimensionType = this.GetDefaultSeriesDimensionType(nameof(this.XAxisDimensionTypeId));
                    // Writes the default back so the invalid value is replaced in the stored
                    // settings rather than corrected again on every read.
                    this.XAxisDimensionTypeId = xAxisDimensionType.Id;
                }

                return xAxisDimensionType;
            }

            set
            {
                // The setter does not check AvailableXAxisDimensionTypes; an unsupported value is
                // stored and only replaced on the next read.
                this.XAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// Gets or sets the Y axis dimension type.
        /// </summary>
        public SeriesDimensionType YAxisDimensionType
        {
            get
            {
                var yAxisDimensionType = SeriesDimensionType.GetSeriesDimensionType(this.YAxisDimensionTypeId);
                // The Y axis accepts only Frequency or Orders; anything else is reset to the
                // attribute default.
                if (!this.AvailableYAxisDimensionTypes.Contains(yAxisDimensionType))
                {
                    yAxisDimensionType = this.GetDefaultSeriesDimensionType(nameof(this.YAxisDimensionTypeId));
                    this.YAxisDimensionTypeId = yAxisDimensionType.Id;
                }

                return yAxisDimensionType;
            }

            set
            {
                this.YAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the log color scale should be shown.
        /// </summary>
        [LantariaSetting("PlotSettings.Spectrogram.DisplayLogColourScale", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayLogColourScale { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the projections should be shown.
        /// </summary>
        [LantariaSetting("PlotSettings.Spectrogram.DisplayProjections", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayProjections { get; set; }

        /// <summary>
        /// Gets or sets the reference levels.
        /// </summary>
        [LantariaSetting("PlotSettings.Spectrogram.ReferenceLevels", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "")]
        public ReferenceLevelsSettings ReferenceLevels { get; set; }

        /// <summary>
        /// List of supported X axis dimensions.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Fields cannot be used as XML serialization in deriver")]
        public readonly SeriesDimensionType[] AvailableXAxisDimensionTypes = {SeriesDimensionType.Time, SeriesDimensionType.RotationSpeed};

        /// <summary>
        /// List of supported Y axis dimensions.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Fields cannot be used as XML serialization in deriver")]
        public readonly SeriesDimensionType[] AvailableYAxisDimensionTypes = {SeriesDimensionType.Frequency, SeriesDimensionType.Orders};

        /// <summary>
        /// Returns a new instance as a deep clone of this instance.
        /// </summary>
        public override SpectrogramPlotSettings Clone()
        {
            // Values are read from the shared Instance, not from this object, so cloning any
            // instance copies the singleton's state. ReferenceLevels is assigned by reference, not
            // copied.
            return new SpectrogramPlotSettings
            {
                XAxisDimensionType = Instance.XAxisDimensionType,
                YAxisDimensionType = Instance.YAxisDimensionType,
                DisplayLogColourScale = Instance.DisplayLogColourScale,
                DisplayProjections = Instance.DisplayProjections,
                ReferenceLevels = Instance.ReferenceLevels    
            };
        }
    }
}
