using ch.AlraBex.Lantaria.CsvGateway;

namespace ch.AlraBex.Lantaria.Resources
{
    public static class LantariaCsvGateway
    {
        public static string L_ADMIN_POINT_UI_TITLE_ALARMS => LocalizationService.Instance.GetString(nameof(L_ADMIN_POINT_UI_TITLE_ALARMS));
    }
}
