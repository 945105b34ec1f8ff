/*
 * Lists an XMSI module's fieldbus ports read-only in a grid: binding appends one row per port to a
 * list, and unbinding empties it. The grid is bound to that list once, in the constructor, so
 * later adds and clears show without rebinding.
 */
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Factories;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
    [ToolboxItem(false)]
    public partial class DmsXmsiFieldbusPortsPane : ParameterBasePane
    {
        #region Members

        private readonly BindingList<PortInfoBase> _portInfos;

        #endregion

        #region Construction and Destruction

        public DmsXmsiFieldbusPortsPane()
        {
            InitializeComponent();
            _portInfos = new BindingList<PortInfoBase>();
            m_gridControl.DataSource = _portInfos;
        }

        #endregion

        #region Overrides

        protected override void RegisterControls()
        {
        }

        protected override void BindParameters()
        {
            base.BindParameters();

            // Only DmsXmsiPort entries are kept, sorted by the localized port type text, so row
            // order can differ between UI languages.
            foreach (var port in GetObject<DmsXmsiModule>().CommunicationInterfaces.OfType<DmsXmsiPort>().OrderBy(x => x.PortType.ToLocalizedString()))
            {
                _portInfos.Add(PortInfoFactory.CreatePortInfo(port));
            }
            // Widths are fitted after all rows exist.
            m_gridView.BestFitColumns();
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // BindParameters only appends, so without this clear a second bind would duplicate
            // every row.
            _portInfos.Clear();
        }

        #endregion
    }
}
