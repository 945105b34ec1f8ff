/*
 * Stores which dimension the Bode plot's x axis uses. The value is persisted as a Guid setting and
 * exposed as a SeriesDimensionType that is checked against an allowed list. Reading the type
 * repairs a stored id outside that list by swapping in a default and writing the default's id
 * back.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class BodePlotSettings : LantariaSingletonSettingsBase<BodePlotSettings>
    {
        [LantariaSetting("PlotSettings.Bode.XAxisDimensionTypeId", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "0F471360-612A-4579-938D-FB45739BA73C")]
        private Guid XAxisDimensionTypeId
        {
            get; set;
        }

        public SeriesDimensionType XAxisDimensionType
        {
            get
            {
                SeriesDimensionType dimension = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
                // The setter below accepts any type without checking. A value outside the list is
                // only corrected on the next read through this getter.
                if (!this.AvailableXAxisDimensionTypes.Contains(dimension))
                {
                    dimension = this.GetDefaultSeriesDimensionType("XAxisDimensionType.GetValue");
                    this.XAxisDimensionTypeId = dimension.Id;
                }
                return dimension;
            }
            set
            {
                this.XAxisDimensionTypeId = value.Id;
            }
        }

        /// <summary>
        /// Only Time, ElapsedTime and RotationSpeed are accepted; any other stored dimension falls
        /// back to the default.
        /// </summary>
        public readonly SeriesDimensionType[] AvailableXAxisDimensionTypes =
        {
            SeriesDimensionType.Time,
            SeriesDimensionType.ElapsedTime,
            SeriesDimensionType.RotationSpeed
        };

        public override BodePlotSettings Clone()
        {
            // Reading Instance's property here can rewrite Instance's own stored id if that id was
            // not allowed.
            return new BodePlotSettings
            {
                XAxisDimensionType = BodePlotSettings.Instance.XAxisDimensionType
            };
        }
    }
}
