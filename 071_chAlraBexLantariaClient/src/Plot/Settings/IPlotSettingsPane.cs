/*
 * Restores plot settings, and saves them to or loads them from a file.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public interface IPlotSettingsPane
    {
        void RestoreSettings();

        void ExportSettings(string fileName);

        void ImportSettings(string fileName);
    }
}
