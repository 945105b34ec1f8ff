using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;

public partial class DmsXtranNotchSetup : UserControl
{
    private string m_centerFrequencyPropertyName;
    private string m_widthPercentsPropertyName;

    public DmsXtranNotchSetup()
    {
        InitializeComponent();
    }

    public void Initialize(IEnumerable<PhysicalValue> possibleCenterFrequencies
        , string centerFrequencyPropertyName
        , string widthPercentsPropertyName
    )
    {
        m_centerFrequencyPropertyName = centerFrequencyPropertyName;
        m_widthPercentsPropertyName = widthPercentsPropertyName;

        m_pvbWidthPercents.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Ratio;

        m_cbxCenterFrequency.Initialize<PhysicalValue>(e => e.ToString());
        m_cbxCenterFrequency.SetItems(possibleCenterFrequencies);
    }

    public void RegisterControls(IControlsManager controlsManager)
    {
        controlsManager.RegisterControl(m_cbxCenterFrequency, m_centerFrequencyPropertyName,
            LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        controlsManager.RegisterControl(m_pvbWidthPercents, m_widthPercentsPropertyName,
            LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
    }
}
