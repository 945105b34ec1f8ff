/*
 * Gives the partial DmsXmsiProfinetPublishedMeasurements control one static logger and one
 * resource manager that every instance can use.
 */
using System.Reflection;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using CommonResources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls {
    public partial class DmsXmsiProfinetPublishedMeasurements : UserControl {
        /// <summary>
        /// The logger is named after the declaring type's full name, with an empty name if
        /// reflection returns null.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType?.FullName ?? "");
        /// <summary>
        /// Resources are looked up in the Dms Properties.Resources assembly resources, not the
        /// common ones.
        /// </summary>
        private static readonly System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager(typeof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources));
    }
}
