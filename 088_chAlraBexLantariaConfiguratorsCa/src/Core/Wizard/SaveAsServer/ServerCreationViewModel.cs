using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Interfaces.Actions;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Wpf.Extensions;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Wizard.SaveAsServer
{
	public class ServerCreationViewModel : LantariaWizardPageViewModel<NewServerInformation>
	{
		private readonly NewServerInformation _model;

		private CaptureCreateHdfAction _action;

		private bool _isRunning;

		public ServerCreationViewModel(NewServerInformation model, LantariaWizardViewModel<NewServerInformation> parentViewModel)
			: base(parentViewModel)
		{
			_model = model;
			Title = NewServer.ServerCreationResult;
		}

		public IEnumerable<IOperationInfo> Steps
		{
			get => GetValue<IEnumerable<IOperationInfo>>(nameof(Steps));
			private set => SetValue(value, nameof(Steps));
		}

		public override void Activate()
		{
			base.Activate();
			AllowBack = AllowFinish = false;
			var configuration = PrismServiceProvider.Instance.GetService<ICaptureProjectService>()?.Project?.Configuration;
			_action = new CaptureCreateHdfAction(configuration)
			{
				InstanceName = _model.InstanceName,
				Location = _model.Location
			};
			Steps = _action.Steps;
			_action.ActionCompleted += OnActionCompleted;
			_isRunning = true;
			_action.Execute();
		}

		public override void Deactivate()
		{
			base.Deactivate();
			if (_isRunning)
			{
				_action.Cancel();
			}
		}

		private void OnActionCompleted(object sender, ActionCompleteEventArgs e)
		{
			_isRunning = false;
			_model.ServerCreationSucceeded = !e.HasError;
			_model.ServerDataInterface = _action.ServerDataInterface;
			System.Windows.Application.Current.Dispatcher.InvokeIfRequired(() =>
			{
				Title = e.HasError ? NewServer.ActionResultTitleFailure : NewServer.ActionResultTitleSuccess;
				Summary = e.HasError ? string.Format(NewServer.ActionResultSummaryFailure, e.Exception.Message) : NewServer.ActionResultSummarySuccess;
				AllowCancel = false;
				AllowFinish = true;
			});
		}
	}
}
