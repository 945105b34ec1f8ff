using System.Collections.Generic;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
   /// <summary>
   /// Handles settings pane generation for the table plot.
   /// </summary>
   public class TablePlotSettingsPaneFactory : SingletonPaneFactory<TablePlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
   {
      #region Public properties

      /// <summary>
      /// Gets the lantaria settings.
      /// </summary>
      public IEnumerable<ILantariaSettings> LantariaSettings
      {
         // A new one-element array is built on each read, holding the shared instance that the
         // pane loads from and saves to.
         get { return new[] {TablePlotSettings.Instance}; }
      }

      /// <summary>
      /// Creates the settings pane.
      /// </summary>
      /// <returns></returns>
      public SettingsItemPaneBase CreateSettingsPane()
      {
         // Each call returns a new pane; all panes read and write the same shared
         // TablePlotSettings instance.
         return new TablePlotSettingsPane();
      }

      #endregion
   }
}
