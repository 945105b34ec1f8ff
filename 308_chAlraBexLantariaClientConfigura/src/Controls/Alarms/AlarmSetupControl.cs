/*
 * Base user control for editing one alarm. A derived class adds its controls to a single controls
 * manager through the RegisterControls hook. Bind and Unbind each wrap the alarm in a configurator
 * graph node, built by the same factory, and pass that node to the manager for every registered
 * control.
 */
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;

public partial class AlarmSetupControl : UserControl
{
    private readonly IControlsManager m_controlsManager;

    public AlarmSetupControl()
    {
        InitializeComponent();

        // The manager's DefaultAuthorizedRoles is set to the Service role only, and all binding
        // and access-rights calls below go through this one manager.
        m_controlsManager = new ControlsManager
        {
            DefaultAuthorizedRoles = [LantariaRole.Service],
        };
    }

    public virtual void Bind(IAlarm alarm)
    {
        m_controlsManager.BindAllControls(ConfiguratorGraphFactory.GetNode<IAlarm, IConfiguratorGraphNode>(alarm,
            a => new AlarmConfiguratorGraphNode(a)));
    }

    public virtual void Unbind(IAlarm alarm)
    {
        m_controlsManager.UnbindAllControls(ConfiguratorGraphFactory.GetNode<IAlarm, IConfiguratorGraphNode>(alarm,
            a => new AlarmConfiguratorGraphNode(a)));
    }

    public void RegisterControls()
    {
        RegisterControls(m_controlsManager);
    }

    public void ApplyAccessRights()
    {
        m_controlsManager.ApplyAccessRights();
    }

    public virtual void NotifyPhysicalValueChanged()
    {
    }

    /// <summary>
    /// This hook is empty here; derived controls override it to add their controls to the manager
    /// that the public RegisterControls() passes in.
    /// </summary>
    protected virtual void RegisterControls(IControlsManager controlsManager)
    {
    }
}
