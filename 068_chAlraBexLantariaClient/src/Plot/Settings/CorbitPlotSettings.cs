/*
 * Keeps the dimension for the Corbit plot's z axis as a persisted Guid and presents it as a
 * SeriesDimensionType limited to Time or RotationSpeed. The getter is self-healing: an id outside
 * that list is replaced with a default and the default's id is saved in its place.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class CorbitPlotSettings : LantariaSingletonSettingsBase<CorbitPlotSettings>
    {
        [LantariaSetting("PlotSettings.Corbit.ZAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "A737BB9B-73C1-443c-AAC5-543597B57EA2")]
        private Guid ZAxisDimensionTypeId
        {
            get; set;
        }

        public SeriesDimensionType ZAxisDimensionType
        {
            get
            {
                SeriesDimensionType dimension = SeriesDimensionType.GetSeriesDimensionType(this.ZAxisDimensionTypeId);
                // The list check runs on every read. Because the setter writes any id unchecked, a
                // disallowed value survives until the next read.
                if (!this.AvailableZAxisDimensionTypes.Contains(dimension))
                {
                    dimension = this.GetDefaultSeriesDimensionType("ZAxisDimensionType.GetValue");
                    this.ZAxisDimensionTypeId = dimension.Id;
                }
                return dimension;
            }
            set
            {
                this.ZAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// A getter-only property initialised once per object, so every clone gets its own array
        /// with the same two entries.
        /// </summary>
        public SeriesDimensionType[] AvailableZAxisDimensionTypes { get; } =
        {
            SeriesDimensionType.Time,
            SeriesDimensionType.RotationSpeed,
        };

        public override CorbitPlotSettings Clone()
        {
            // Taking the value through Instance's getter may persist a repaired default on
            // Instance as a side effect.
            return new CorbitPlotSettings
                        {
                            ZAxisDimensionType = CorbitPlotSettings.Instance.ZAxisDimensionType
                        };
        }
    }
}
