using System;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

    public static class ViewExportTypeExtension
    {
        public static string ToText(this ViewExportType viewExportType)
        {
            switch (viewExportType)
            {
                case ViewExportType.Unknown:
                    return Resources.ViewExportType_Unknown;
                case ViewExportType.Image:
                    return Resources.ViewExportType_Image;
                case ViewExportType.Data:
                    return Resources.ViewExportType_Data;
                case ViewExportType.ImageAndData:
                    return Resources.ViewExportType_ImageAndData;
                default:
                    throw new NotSupportedException($"The view export type is not supported: {viewExportType}");
            }
        }
    }
}
