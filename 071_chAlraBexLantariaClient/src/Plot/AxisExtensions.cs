/*
 * Builds axis title text. Time axes always get a fixed resource label. Value axes get a label
 * built from physical quantity, unit and rectifier family, following a fixed order of precedence,
 * and fall back to the dimension name.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public static class AxisExtensions
    {
        /// <summary>
        /// Example: a quantity Q with unit u and no rectifier families yields "Q [u]", and the same
        /// axis with a family yields the resource template filled with Q, u and the family
        /// abbreviation.
        /// </summary>
        public static string GetTitle(this ValueAxis valueAxis)
        {
            string label;

            // A default quantity, or one whose units group is None, skips every unit logic and
            // uses DimensionName.
            if (valueAxis.PhysicalQuantity != default(PhysicalQuantity) &&
                !valueAxis.PhysicalQuantity.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.None))
            {
                if (valueAxis.Unit != default(Unit))
                {
                    var rectifierFamily = valueAxis.RectifierFamily;
                    var preferredRectifierFamily = valueAxis.PreferredRectifierFamily;
                                           
                    // The axis's own rectifier family wins over the preferred one; the Pole and
                    // bracket forms are reached only when both are default.
                    if (rectifierFamily != default(RectifierFamily))
                    {
                        label = string.Format(
                                              Resources.ValueAxisDescriptionTemplate,
                                              valueAxis.PhysicalQuantity.Name,
                                              valueAxis.Unit.Symbol,
                                              rectifierFamily.Abbreviation);
                    }
                    else if (preferredRectifierFamily != default(RectifierFamily))
                    {
                        label = string.Format(
                                              Resources.ValueAxisDescriptionTemplate,
                                              valueAxis.PhysicalQuantity.Name,
                                              valueAxis.Unit.Symbol,
                                              preferredRectifierFamily.Abbreviation);
                    }
                    else if (valueAxis.Unit.Equals(SystemUnitsProvider.Units.Pole))
                    {
                        // With the Pole unit, the symbol is left out and only the quantity name
                        // remains.
                        label = valueAxis.PhysicalQuantity.Name;
                    }
                    else
                    {
                        label = valueAxis.PhysicalQuantity.Name + " [" + valueAxis.Unit.Symbol + "]";
                    }
                }
                else
                {
                    // A quantity without a unit shows only its name.
                    label = valueAxis.PhysicalQuantity.Name;
                }
            }
            else
            {
                label = valueAxis.DimensionName;
            }

            return label;
        }

        public static string GetTitle(this TimeAxis timeAxis)
        {
            return Resources.TimeAxisLabel;
        }
    }
}
