/*
 * Pairs the HdaGateway user control with a view model that wraps an HdaGateway model. The view
 * model exposes the model both directly and as the ISystem that ISystemViewModel requires. It also
 * supplies help text for the input directory and holds a settable selected node.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Systems;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Wpf.Structure;
using HdaGatewayModel = ch.AlraBex.Lantaria.Common.Configuration.Gateways.HdaGateway;

namespace ch.AlraBex.Lantaria.Configurators.Common.HdaGateway.Views
{
    public partial class HdaGatewayView : System.Windows.Controls.UserControl
    {
        public HdaGatewayView()
        {
            InitializeComponent();
        }
    }

    public class HdaGatewayViewModel : LantariaViewModel, ISystemViewModel
    {
        public HdaGatewayViewModel(HdaGatewayModel hdaGateway)
        {
            HdaGateway = hdaGateway;
        }

        public HdaGatewayModel HdaGateway { get; }

        /// <inheritdoc />
        public ISystem System => HdaGateway;

        /// <summary>
        /// The help text format gets the literal name HdaGateway as its argument and is formatted
        /// again on every read.
        /// </summary>
        public string HdaInputDirectoryHelpText => string.Format(Base.HdaInputDirectoryHelp, nameof(HdaGateway));

        public IConfigurationNode SelectedNode { get; set; }

    }

}
