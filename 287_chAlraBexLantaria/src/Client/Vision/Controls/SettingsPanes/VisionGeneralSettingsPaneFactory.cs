/*
 * Supplies the Vision general settings pane: the getter lists three settings singletons
 * (timestamp, graphical, channel identification) in a fixed order, and the factory method builds
 * the pane that shows them.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Client.Vision.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;

namespace ch.AlraBex.Lantaria.Client.Vision.Controls.SettingsPanes
{
  /// <summary>
  /// Allows an ease creation of a settings pane
  /// </summary>
  public class VisionGeneralSettingsPaneFactory : SingletonPaneFactory<VisionGeneralSettingsPaneFactory>, ILantariaSettingsPaneFactory
  {
    #region Properties

    /// <inheritdoc />
    public IEnumerable<ILantariaSettings> LantariaSettings
    {
      // A new array is built on every read, so a caller that modifies the returned sequence does
      // not affect later reads.
      get
      {
        //Define the order of display
        var settingsToDisplay = new ILantariaSettings[]
          {
            TimestampSettings.Instance,
            GraphicalSettings.Instance,
            ChannelIdentificationSettings.Instance
          };

        return settingsToDisplay;
      }
    }

    #endregion

    #region Methods

    /// <inheritdoc />
    public SettingsItemPaneBase CreateSettingsPane()
    {
      // Each call returns a new pane instance; nothing is cached here.
      return new VisionGeneralSettingsPane();
    }

    #endregion
  }
}
