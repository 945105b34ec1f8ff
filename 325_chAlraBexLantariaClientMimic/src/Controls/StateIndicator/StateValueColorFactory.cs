/*
 * Picks a color for a state value by asking ColorHelper for the color most different from those
 * already used; the state value itself is not consulted.
 */
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Colors;
using Color = System.Drawing.Color;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator
{
    internal class StateValueColorFactory
    {
        public static Color GetColorForStateValue(ILantariaStateValue stateValue, IEnumerable<Color> alreadyUsedColors)
        {
            return ColorHelper.GetNextMostDifferentColor(alreadyUsedColors, 3.4, 210d);
        }
    }
}
