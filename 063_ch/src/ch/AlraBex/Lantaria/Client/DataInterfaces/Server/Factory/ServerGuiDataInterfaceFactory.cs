/*
 * Adapts a server data-interface factory to a wizard dialog. The first read of WizardSteps builds
 * a single server browser control and subscribes to its events. Selection changes copy the
 * browser's chosen server into CoreFactory.SelectedServer. A double-click also copies it, then
 * closes the dialog with OK. CreateDataInterfaces hands off to the core factory, which therefore
 * sees whatever server was last chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.WizardControls;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Factory
{
	using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties.Resources;
	public class ServerGuiDataInterfaceFactory : BaseGuiDataInterfaceFactory<ServerDataInterfaceFactory>
	{
		public override DataInterfaceType Type => ServerIdentifier.DataInterfaceType;

		public override string Name => Resources.GuiDataInterfaceFactoryFactory_Name;

		public override IEnumerable<BaseWizardUserControl> WizardSteps
		{
			get
			{
				// The control is built only once, so its event handlers are attached once; each
				// later read wraps the same instance in a new one-element array.
				if (m_wizardControl == null)
				{
					m_wizardControl = new ServerBrowserWizardControl
					{
						UsedDataInterfaceIdentifiers = base.UsedDataInterfaceIdentifiers
					};
					m_wizardControl.ServerSelectionChanged += OnWizardControlServerSelectionChanged;
					m_wizardControl.ServerDoubleClick += OnWizardControlOnServerDoubleClick;
					m_wizardControl.Dock = DockStyle.Fill;
				}
				BaseWizardUserControl[] array = new BaseWizardUserControl[1];
				int num = 0;
				ServerBrowserWizardControl serverBrowserWizardControl = m_wizardControl;
				array[num] = serverBrowserWizardControl;
				return array;
			}
		}

		public override int SortIndex => 1;

		public override System.Drawing.Image Logo => Resources.LantariaServer64;

		public override string Description => Resources.WizardDescription;

		private ServerBrowserWizardControl m_wizardControl;

		public override IEnumerable<IDataInterface> CreateDataInterfaces()
		{
			return CoreFactory.CreateDataInterfaces();
		}

		internal ServerGuiDataInterfaceFactory(ServerDataInterfaceFactory coreFactory, WizardDialog wizardDialog, IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers)
			: base(coreFactory, wizardDialog, usedDataInterfaceIdentifiers)
		{
		}

		public override void Dispose()
		{
			base.Dispose();
			// The base is disposed first; the control is null, and nothing is disposed, if
			// WizardSteps was never read.
			m_wizardControl?.Dispose();
		}

		private void OnWizardControlServerSelectionChanged(object sender, EventArgs e)
		{
			CoreFactory.SelectedServer = m_wizardControl.SelectedServer;
		}

		/// <summary>
		/// The server is stored before DialogResult is set to OK and the dialog is closed, so the
		/// caller finds the selection already recorded when the dialog returns.
		/// </summary>
		private void OnWizardControlOnServerDoubleClick(ServerBrowserWizardControl sender, Lantaria.EventArgs<IServerDataInterface> args)
		{
			CoreFactory.SelectedServer = m_wizardControl.SelectedServer;
			base.Dialog.DialogResult = DialogResult.OK;
			base.Dialog.Close();
		}
	}
}
