/*
 * Adds static fields to the partial control class that every instance shares: a logger, a fixed
 * gray cell color and a resource lookup.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Dms.Gui;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public partial class DmsXmsiProfibusPublishedMeasurements : UserControl
    {
        /// <summary>
        /// The logger name is read from the string table once, at type initialization.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(113242));
        private static readonly Color _colorProfisafeAddressCellDisabled = Color.Gray;
        /// <summary>
        /// Lookups use the base name of the Resources type.
        /// </summary>
        private static readonly ResourceManager _resourceManager = new ResourceManager(typeof(Resources));
    }
}
