using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Interfaces.Actions;

namespace ch.AlraBex.Lantaria.Client.Configurator.ServerHdf
{
  internal class ServerHdfActionDescriptor
  {
    private const int MAXIMUM_DESTINATION_FOLDER_LENGTH = 200;
    private readonly ServerHdfAction m_action;

    public bool OperationCanceled { get; private set; }

    public bool OperationCancelledBeforeServerCreation { get; private set; }

    public bool OperationError { get; private set; }

    public ServerConfigurationSource Source => this.m_action.Source;

    public ServerDataInterface ServerDataInterface => this.m_action.ServerDataInterface;

    public ServerHdfActionDescriptor(IConfigurationRootNode configuration, bool renewIds)
    {
      this.m_action = new ServerHdfAction(configuration as LantariaConfiguration, renewIds, true);
    }

    public void Execute(IWin32Window owner)
    {
      DialogResult dialogResult = ControlExtension.InvokeIfRequired(owner as Control, () =>
      {
        using (WizardDialog wizardDialog = new WizardDialog { Text = Properties.Resources.Mainform_Command_SaveAsServer, StartPosition = FormStartPosition.CenterParent })
        {
          wizardDialog.UserControls.Add(new ProjectPropertiesPane(this.m_action, MAXIMUM_DESTINATION_FOLDER_LENGTH));
          return wizardDialog.ShowDialog(owner);
        }
      });
      if (dialogResult != DialogResult.OK)
      {
        this.OperationCancelledBeforeServerCreation = true;
        return;
      }
      using (ManualResetEvent completed = new ManualResetEvent(false))
      {
        this.m_action.ActionStarted += (sender, args) => { };
        this.m_action.ActionCompleted += (sender, args) =>
        {
          this.OperationCanceled = args.Canceled;
          this.OperationError = args.Exception != null && !args.Canceled;
          completed.Set();
        };
        this.m_action.Execute();
        completed.WaitOne();
      }
    }
  }
}
