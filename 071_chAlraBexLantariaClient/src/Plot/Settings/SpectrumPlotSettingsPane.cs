/*
 * Gives the spectrum settings pane a fixed Guid identity and provides its factory, which reports
 * the shared SpectrumPlotSettings instance and builds a new SpectrumPlotSettingsPane on every
 * CreateSettingsPane call.
 */
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public partial class SpectrumPlotSettingsPane : DesignableSpectrumPane
    {
        #region Properties

        /// <summary>
        /// Hidden from the designer's property grid; each read parses the same literal, so the
        /// pane's identity never changes between calls.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Guid Id => new Guid("2339B620-81E2-497B-8B87-2DE0BCA483C7");

        #endregion
    }

    public class SpectrumPlotSettingsPaneFactory : SingletonPaneFactory<SpectrumPlotSettingsPaneFactory>, ILantariaSettingsPaneFactory
    {
        #region ILantariaSettingsPaneFactory Members

        public IEnumerable<ILantariaSettings> LantariaSettings
        {
            get { return new[] { SpectrumPlotSettings.Instance }; }
        }

        public SettingsItemPaneBase CreateSettingsPane()
        {
            return new SpectrumPlotSettingsPane();
        }

        #endregion
    }
}
