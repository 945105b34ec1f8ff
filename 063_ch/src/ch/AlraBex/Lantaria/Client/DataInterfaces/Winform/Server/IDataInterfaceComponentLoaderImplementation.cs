namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Winform.Server
{
	/// <summary>
	/// Loads <see cref="Lantaria.Client.DataInterfaces.Server"/>
	/// </summary>
	/// <remarks>
	/// This class is used via reflection by the Lantaria.Client component.
	/// </remarks>
	class IDataInterfaceComponentLoaderImplementation : ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterfaceComponentLoader
	{
		/// <summary>
		/// Called through the IDataInterfaceComponentLoader interface when the client initialises
		/// its data-interface components; takes no arguments and returns nothing.
		/// </summary>
		public void Initialize()
		{
			// Registers the shared server factory instance, so the desktop interface can obtain
			// data-interface factories that use data served by the server.
			Client.DataInterfaces.Factory.GuiDataInterfaceFactoryFactoryProvider.Register(Client.DataInterfaces.Server.Factory.ServerGuiDataInterfaceFactoryFactory.Instance);
		}
	}
}
