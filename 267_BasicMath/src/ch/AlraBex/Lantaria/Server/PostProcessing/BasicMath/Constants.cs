/*
 * Holds this component's fixed identifier, built with the PostProcessing category and the
 * component name from resources.
 */
using System;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.BasicMath;

using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.BasicMath.Properties;

static class Constants
{
    public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(new Guid("B4C9732F-CF0A-43C4-8638-1B4A285A5A3E"),
        ComponentIdentifierProvider.PostProcessing, Properties.Resources.Component_Name, true);
}
