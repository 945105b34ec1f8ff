/*
 * Persists the axis choices and the projection flag for waterfall/cascade plots as user-scoped
 * settings. Each axis is stored as a private Guid property with a LantariaSetting attribute. A
 * public SeriesDimensionType property maps that Guid, checks it against the axis's allowed list
 * and, when it isn't allowed, falls back to a default and writes that default's Id back. Clone
 * builds a new instance from the shared Instance through the same public properties.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    /// <summary>
    /// Represents persisted plot settings. Provides storing access to design-time Waterfall/Cascade plot settings.
    /// </summary>
    public class WaterfallCascadePlotSettings : LantariaSingletonSettingsBase<WaterfallCascadePlotSettings>
    {
        /// <summary>
        /// Persisted storage for the X axis; only the Id is kept, and XAxisDimensionType is the
        /// checked view of it.
        /// </summary>
        [LantariaSetting("PlotSettings.WaterfallCascade.XAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "1E4C5566-6589-46b6-845A-99BA1F2ACBA4")]
        private Guid XAxisDimensionTypeId
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required by the Lantaria settings system")]
            get;

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required by the Lantaria settings system")]
            set;
        }

        /// <summary>
        /// Persisted storage for the Z axis, read and written only through ZAxisDimensionType.
        /// </summary>
        [LantariaSetting("PlotSettings.WaterfallCascade.ZAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "A737BB9B-73C1-443c-AAC5-543597B57EA2")]
        private Guid ZAxisDimensionTypeId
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
                // The stored Guid is mapped back to a SeriesDimensionType so it can be checked
                // against the allowed list.
                var xAxisDimensionType = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
                // Example: a stored Id that maps to Time passes for the Z axis but fails here,
                // since AvailableXAxisDimensionTypes holds only Frequency and Orders.
                if (!this.AvailableXAxisDimensionTypes.Contains(xAxisDimensionType))
                {
                    // The name of the private storage property is passed, so the fallback is tied
                    // to that property's own setting.
                    xAxisDimensionType = this.GetDefaultSeriesDimensionType(nameof(this.XAxisDimensionTypeId));
                    // Writing the fallback back means this getter can change persisted state, and
                    // later reads get an allowed value without falling back again.
                    this.XAxisDimensionTypeId = xAxisDimensionType.Id;
                }

                return xAxisDimensionType;
            }

            set
            {
                // There is no check here; a value outside AvailableXAxisDimensionTypes is stored
                // as given and replaced only when the getter next runs.
                this.XAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// Gets or sets the Z axis dimension type.
        /// </summary>
        public SeriesDimensionType ZAxisDimensionType
        {
            get
            {
                var zAxisDimensionType = SeriesDimensionType.GetSeriesDimensionType(this.ZAxisDimensionTypeId);
                // Same rule as the X axis, but checked against AvailableZAxisDimensionTypes, which
                // holds Time and RotationSpeed.
                if (!this.AvailableZAxisDimensionTypes.Contains(zAxisDimensionType))
                {
                    zAxisDimensionType = this.GetDefaultSeriesDimensionType(nameof(this.ZAxisDimensionTypeId));
                    // As for X, the getter writes the fallback back to storage.
                    this.ZAxisDimensionTypeId = zAxisDimensionType.Id;
                }

                return zAxisDimensionType;
            }

            set
            {
                // Stores only the Id; an unsupported value is kept until the next read corrects
                // it.
                this.ZAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the projections should be shown.
        /// </summary>
        [LantariaSetting("PlotSettings.WaterfallCascade.DisplayProjections", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayProjections { get; set; }

        /// <summary>
        /// List of supported X axis dimensions.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Fields cannot be used as XML serialization in deriver")]
        public readonly SeriesDimensionType[] AvailableXAxisDimensionTypes = { SeriesDimensionType.Frequency, SeriesDimensionType.Orders };

        /// <summary>
        /// List of supported Z axis dimensions.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Fields cannot be used as XML serialization in deriver")]
        public readonly SeriesDimensionType[] AvailableZAxisDimensionTypes = { SeriesDimensionType.Time, SeriesDimensionType.RotationSpeed};

        /// <summary>
        /// Returns a new instance as a deep clone of this instance.
        /// </summary>
        public override WaterfallCascadePlotSettings Clone()
        {
            // Values come from the shared Instance, not from the receiver, and reading Instance's
            // axis properties may write corrected Ids back to Instance.
            return new WaterfallCascadePlotSettings
            {
                DisplayProjections = Instance.DisplayProjections,
                XAxisDimensionType = Instance.XAxisDimensionType,
                ZAxisDimensionType = Instance.ZAxisDimensionType 
            };
        }
    }
}
