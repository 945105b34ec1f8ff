using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.CsvGateway
{
    public sealed class LocalizationService
    {
        private static readonly LocalizationService _instance = new LocalizationService();

        private readonly ResourceManager _resourceManager = Properties.Resources.ResourceManager;

        private LocalizationService()
        {
        }

        public static LocalizationService Instance => _instance;

        public CultureInfo Culture { get; set; }

        public string GetString(string key)
        {
            try
            {
                return _resourceManager.GetString(key, Culture ?? CultureInfo.CurrentUICulture) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }
    }
}
