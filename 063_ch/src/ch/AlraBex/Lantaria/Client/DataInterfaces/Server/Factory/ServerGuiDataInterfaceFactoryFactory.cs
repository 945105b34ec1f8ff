/*
 * Provides one shared entry point for building server wizard factories. Instance wraps the core
 * factory-factory's own Instance. Each Create call pairs a new core factory with the given dialog
 * and identifiers, so every wizard gets its own server-selection state.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Forms.Wizard;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Factory
{
	using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties.Resources;
	public class ServerGuiDataInterfaceFactoryFactory : BaseGuiDataInterfaceFactoryFactory<ServerDataInterfaceFactoryFactory>
	{
		private static ServerGuiDataInterfaceFactoryFactory m_instance;

		public override DataInterfaceType Type => ServerIdentifier.DataInterfaceType;

		public static ServerGuiDataInterfaceFactoryFactory Instance
		{
			get
			{
				// Built on first access and reused after that.
				if (m_instance == null)
				{
					m_instance = new ServerGuiDataInterfaceFactoryFactory(ServerDataInterfaceFactoryFactory.Instance);
				}
				return m_instance;
			}
		}

		public override string Name => Resources.GuiDataInterfaceFactoryFactory_Name;

		/// <summary>
		/// Private, so Instance is the only way to get this factory-factory.
		/// </summary>
		private ServerGuiDataInterfaceFactoryFactory(ServerDataInterfaceFactoryFactory coreFactoryFactory)
			: base(coreFactoryFactory)
		{
		}

		public override IGuiDataInterfaceFactory Create(WizardDialog wizardDialog, IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers)
		{
			// A new core factory is requested on every call rather than shared.
			return new ServerGuiDataInterfaceFactory(CoreFactoryFactory.Create(), wizardDialog, usedDataInterfaceIdentifiers);
		}
	}
}
