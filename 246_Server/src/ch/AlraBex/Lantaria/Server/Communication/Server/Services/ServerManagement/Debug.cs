namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.ServerManagement
{
	internal static class Debug
	{
		internal static string ServerManagementServiceDisposed
		{
			get
			{
				return Properties.Resources.ResourceManager.GetString(nameof(ServerManagementServiceDisposed), Properties.Resources.Culture);
			}
		}
	}
}
