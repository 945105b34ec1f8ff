/*
 * Maps an event level to the matching standard system icon for error, warning or information.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using Nevron.UI.WinForm;

namespace ch.AlraBex.Lantaria.Events.Obsolete
{
    public static class LantariaEventLevelExtensions
    {
        public static Image GetIcon(this LantariaEventLevel level)
        {
            switch (level)
            {
                case LantariaEventLevel.Error:
                    return NSystemImages.Error;
                case LantariaEventLevel.Warning:
                    return NSystemImages.Warning;
                case LantariaEventLevel.Information:
                    return NSystemImages.Information;
                default:
                    // Any other value, including an integer cast to the enum that has no named
                    // member, throws instead of returning a default icon.
                    throw new NotSupportedException();
            }
        }
    }
}
