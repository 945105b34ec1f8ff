using System;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    /// <summary>
    /// Represents persisted plot settings. Provides storing access to design-time Spectrum plot settings.
    /// </summary>
    public class SpectrumPlotSettings : LantariaSingletonSettingsBase<SpectrumPlotSettings>
    {
        /// <summary>
        /// Stored as a GUID for the settings system; read through XAxisDimensionType, which limits
        /// it to Frequency or Orders.
        /// </summary>
        [LantariaSetting("PlotSettings.Spectrum.XAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "1E4C5566-6589-46b6-845A-99BA1F2ACBA4")]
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
                // An ID outside Frequency and Orders, including one from another plot's settings,
                // is treated as invalid.
                if (!this.AvailableXAxisDimensionTypes.Contains(xAxisDimensionType))
                {
                    // The default comes from the attribute on XAxisDimensionTypeId, found through
                    // nameof, and is persisted immediately so later reads return it directly.
                    xAxisDimensionType = this.GetDefaultSeriesDimensionType(nameof(this.XAxisDimensionTypeId));
                    this.XAxisDimensionTypeId = xAxisDimensionType.Id;
                }

                return xAxisDimensionType;
            }

            set
            {
                // No validation on write; the getter repairs unsupported values the next time they
                // are read.
                this.XAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether amplitude plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Spectrum.DisplayAmplitude", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayAmplitude { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether phase plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Spectrum.DisplayPhase", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        [Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = false)]
        public bool DisplayPhase { get; set; }

        /// <summary>
        /// List of supported X axis dimensions.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Fields cannot be used as XML serialization in deriver")]
        public readonly SeriesDimensionType[] AvailableXAxisDimensionTypes = { SeriesDimensionType.Frequency, SeriesDimensionType.Orders };

        /// <summary>
        /// Returns a new instance as a deep clone of this instance.
        /// </summary>
        public override SpectrumPlotSettings Clone()
        {
            // Copies from the shared Instance rather than from this object, so the clone always
            // reflects the singleton.
            return new SpectrumPlotSettings
            {
                XAxisDimensionType = Instance.XAxisDimensionType,
                DisplayAmplitude = Instance.DisplayAmplitude,
                DisplayPhase = Instance.DisplayPhase
            };
        }
    }
}
