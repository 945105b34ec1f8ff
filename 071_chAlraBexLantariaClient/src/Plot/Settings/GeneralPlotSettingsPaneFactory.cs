/*
 * A singleton factory that pairs the GeneralPlotSettings singleton with a GeneralPlotSettingsPane,
 * so the settings dialog gets both the settings object and an editor for it.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class GeneralPlotSettingsPaneFactory : SingletonPaneFactory<GeneralPlotSettingsPaneFactory>,
                                                  ILantariaSettingsPaneFactory
    {
        public IEnumerable<ILantariaSettings> LantariaSettings
        {
            get
            {
                return
                new
          GeneralPlotSettings[]
          {
           LantariaSingletonSettingsBase
          <GeneralPlotSettings>.Instance
          };
            }
        }

        public
        SettingsItemPaneBase
        CreateSettingsPane()
        {
            // A new pane is built on every call, and nothing is cached.
            return
            new GeneralPlotSettingsPane();
        }
    }
}
