/*
 * Maps each of the three event levels to a stock system icon, converting it to a bitmap on every
 * call so each caller gets a separate image; any other level throws NotSupportedException.
 */
using System;
using System.Drawing;

using LantariaEventLevel = ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaEventLevel;

namespace ch.AlraBex.Lantaria.Events
{
    public static class EventLevelExtension
    {
        public static Image GetIcon(this LantariaEventLevel level)
        {
            return level switch
                   {
                       LantariaEventLevel.Error => SystemIcons.Error.ToBitmap(),
                       LantariaEventLevel.Warning => SystemIcons.Warning.ToBitmap(),
                       LantariaEventLevel.Information => SystemIcons.Information.ToBitmap(),
                       _ => throw new NotSupportedException()
                   };
        }
    }
}
