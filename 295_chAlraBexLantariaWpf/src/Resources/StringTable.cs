using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Wpf.Resources;

internal class StringTable
{
    private static ResourceManager? _resourceManager;

    internal static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager("ch.AlraBex.Lantaria.Wpf.Resources.StringTable", typeof(StringTable).Assembly);

    internal static CultureInfo? Culture { get; set; }

    internal static string TemplateNameBasedDataTemplateSelectorNotFound => ResourceManager.GetString(nameof(TemplateNameBasedDataTemplateSelectorNotFound), Culture)!;
}
